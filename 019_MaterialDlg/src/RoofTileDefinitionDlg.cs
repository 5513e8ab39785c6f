/*
 * Shows a list of roof tile manufacturers and their tiles in a two-level tree under one fixed root
 * node, and lets the user either edit it (define mode) or pick one tile (selection mode). Data
 * moves from RoofTileDef.xml into mList (FromFile), and from mList into the tree
 * (CreateAdvTreeFromList), where each tile node's Tag holds its RoofTileInfo. Edits move the other
 * way: from the fields into that Tag object (btnTakeOver_Click), then from the tree back into
 * mList (CreateListFromTree), then into the file (SafeTofile). Import and update hand the list to
 * ImportPL2Dlg.exe through an unprotected XML exchange file and read the result back; when the exe
 * is missing, they use ImportPL2Dlg in-process. Material pictures are drawn only through the
 * SetMaterialPicture event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using BeaverDll.Common;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MaterialDlg
{
    public class RoofTileDefinitionDlg : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.AdvTree.AdvTree advTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDef;
        private DevComponents.DotNetBar.Controls.TextBoxX txtName;
        private DevComponents.DotNetBar.Controls.GroupPanel gpWidth;
        private DevComponents.DotNetBar.LabelX lblWidth;
        private DevComponents.DotNetBar.LabelX lblVL;
        private DevComponents.DotNetBar.LabelX lblVR;
        private DevComponents.DotNetBar.Controls.GroupPanel gpBatten;
        private DevComponents.DotNetBar.LabelX lblEaves;
        private DevComponents.DotNetBar.LabelX lblRidge;
        private DevComponents.DotNetBar.LabelX lblDis;
        private DevComponents.DotNetBar.LabelX lblLastDis;
        private DevComponents.DotNetBar.LabelX lblName;
        private DevComponents.AdvTree.Node nodeParent;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DoubleEdit.DoubleBox dbVL;
        private DoubleEdit.DoubleBox dbVR;
        private DoubleEdit.DoubleBox dbWidth;
        private DoubleEdit.DoubleBox dbDis;
        private DoubleEdit.DoubleBox dbRidge;
        private DoubleEdit.DoubleBox dbLastDis;
        private DoubleEdit.DoubleBox dbEaves;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node2;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem miNewGroup;
        private System.Windows.Forms.ToolStripMenuItem miNewTile;
        private System.Windows.Forms.ToolStripMenuItem miRename;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Manufacturers with their tiles. FromFile, ReadFromUnprotectedFile and CreateListFromTree
        /// each replace the whole list rather than edit it, so a reference to an older list goes
        /// stale.
        /// </summary>
        private List<RoofTileManufactor> mList;
        /// <summary>
        /// True for editing: the context menu, drag and drop, the field panel and saving on OK are
        /// active. False means the dialog only picks a tile.
        /// </summary>
        private bool mDefine;
        private BeaverRes.StringManager mStrMan;
        private DevComponents.DotNetBar.ButtonX btnTakeOver;
        private DevComponents.DotNetBar.ButtonX btnImportPL2;
        private DevComponents.DotNetBar.Controls.GroupPanel gpOther;
        private DoubleEdit.DoubleBox dbWeight;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX tbFormat;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private System.Windows.Forms.PictureBox picBoxMat;
        private DevComponents.DotNetBar.LabelX lblMaterial;
        private DevComponents.DotNetBar.LabelX lblMatName;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DoubleEdit.DoubleBox dbWidthHalf;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DoubleEdit.DoubleBox dbLengthMin;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DoubleEdit.DoubleBox dbLengthMax;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DoubleEdit.DoubleBox dbWidthMin;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DoubleEdit.DoubleBox dbWidthMax;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX tbTiltRange;
        /// <summary>
        /// Optional preselection in the form "manufacturer/tile". CreateAdvTreeFromList splits it
        /// on '/'.
        /// </summary>
        private string mRoofTileName = "";
        private ToolStripMenuItem miUpdate;
        private LabelX labelX8;
        private RichTextBox rtbInfo;

        /// <summary>
        /// Raised with the picture box and the material string. With no handler attached,
        /// picBoxMat_Click returns at once, so the material is neither picked nor defaulted.
        /// </summary>
        public event SetMaterialPictureHandler SetMaterialPicture;

        /// <summary>
        /// A null string manager is replaced by a new one, so mStrMan is set after either
        /// constructor.
        /// </summary>
        public RoofTileDefinitionDlg(bool define,BeaverRes.StringManager strMan)
        {
            InitializeComponent();

            mDefine = define;
            // Outside define mode the tree loses its menu and drag and drop, so its structure
            // cannot be changed.
            if (!mDefine)
            {
                this.advTree.ContextMenuStrip = null;
                this.advTree.DragDropEnabled = false;
            }
            if (strMan == null)
                mStrMan = new BeaverRes.StringManager();
            else
                mStrMan = strMan;
        }

        /// <summary>
        /// Same as the first constructor, but also stores roofTileName so that loading expands its
        /// manufacturer and selects the tile.
        /// </summary>
        public RoofTileDefinitionDlg(bool define, BeaverRes.StringManager strMan,string roofTileName)
        {
            InitializeComponent();

            mDefine = define;
            mRoofTileName = roofTileName;
            if (!mDefine)
            {
                this.advTree.ContextMenuStrip = null;
                this.advTree.DragDropEnabled = false;
            }
            if (strMan == null)
                mStrMan = new BeaverRes.StringManager();
            else
                mStrMan = strMan;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// In define mode the order matters. The fields are copied into the selected tile first,
        /// because CreateListFromTree gathers the Tag objects that btnTakeOver_Click updates, and
        /// SafeTofile then writes that list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (mDefine)
                {
                    btnTakeOver_Click(sender, e);
                    CreateListFromTree();
                    SafeTofile();
                }
                else
                {
                    // Root and manufacturer nodes carry no RoofTileInfo, so selection mode
                    // requires a tile node and keeps the dialog open with a message otherwise.
                    if (advTree.SelectedNode == null || advTree.SelectedNode.Tag == null || !(advTree.SelectedNode.Tag is RoofTileInfo))
                    {
                        MessageBoxEx.Show(mStrMan.FindStringByKey("createRoofTile"));
                        return;
                    }

                    // RoofTile returns this object; parentName records the manufacturer node's
                    // text.
                    mRti = advTree.SelectedNode.Tag as RoofTileInfo;
                    mRti.parentName = advTree.SelectedNode.Parent.Text;
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // DialogResult is not set on an exception, so the dialog stays open.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes every edit field back into the RoofTileInfo held in the selected node's Tag. The
        /// tree, and the list built by CreateListFromTree, refer to these same objects, so later
        /// saves include the change.
        /// </summary>
        private void btnTakeOver_Click(object sender, EventArgs e)
        {
            try
            {
                // Only define mode writes back; selection mode leaves tile data untouched.
                if (!mDefine)
                    return;
                Node node = advTree.SelectedNode;
                if (node == null || node.Tag == null || !(node.Tag is RoofTileInfo))
                    return;
                // The name is not taken from txtName; the select handlers copy it from the node
                // text instead.
                RoofTileInfo rti = node.Tag as RoofTileInfo;
                rti.eaves = dbEaves.dValue;
                rti.dis = dbDis.dValue;
                rti.lastDis = dbLastDis.dValue;
                rti.ridge = dbRidge.dValue;
                rti.width = dbWidth.dValue;
                rti.vergeLeft = dbVL.dValue;
                rti.vergeRight = dbVR.dValue;
                rti.info = rtbInfo.Text;
                rti.material = lblMaterial.Text;
                rti.format = tbFormat.Text;
                rti.weight = dbWeight.dValue;
                rti.deckWidthMax = dbWidthMax.dValue;
                rti.deckWidthMin = dbWidthMin.dValue;
                rti.deckWidthHalf = dbWidthHalf.dValue;
                rti.deckLengthMax = dbLengthMax.dValue;
                rti.deckLengthMin = dbLengthMin.dValue;
                rti.tiltRange = tbTiltRange.Text;
                // A null txtName.Tag leaves the tile's existing Tag in place instead of clearing
                // it.
                if (txtName.Tag != null)
                    rti.Tag = txtName.Tag;

                // A null sender means no material picker opens; the call only defaults an empty
                // material and redraws the picture.
                picBoxMat_Click(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Load order matters: FromFile must fill mList before CreateAdvTreeFromList builds the
        /// nodes and applies the preselection. If FromFile throws, the tree is not rebuilt and the
        /// error is logged.
        /// </summary>
        private void RoofTileDefinitionDlg_Load(object sender, EventArgs e)
        {
            try
            {
                FromFile();
                CreateAdvTreeFromList();
                btnTakeOver.Visible = mDefine;
                btnImportPL2.Visible = mDefine;

                // Even in define mode, the import button stays visible only if at least one of
                // these four sound entries is listed.
                if (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7000) &&
                    !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7001) &&
                    !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7003) &&
                    !BeaverDll.Sounds.SoundControl.s_IsSoundListed(7004))
                    btnImportPL2.Visible = false;

                btnOK.Select();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Editing is disabled first, so selecting the root or a manufacturer node (no Tag) leaves
        /// the fields disabled and showing their last values.
        /// </summary>
        private void advTree_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {
            try
            {
                this.gpDef.Enabled = false;
                rtbInfo.Enabled = false;
                if (e.Node == null || e.Node.Tag == null)
                    return;
                RoofTileInfo rti = e.Node.Tag as RoofTileInfo;
                // The node text is the source of the tile name and is copied into rti.name, which
                // picks up renames made by in-place editing.
                txtName.Text = rti.name = e.Node.Text;
                dbEaves.dValue = rti.eaves;
                dbDis.dValue = rti.dis;
                dbLastDis.dValue = rti.lastDis;
                dbRidge.dValue = rti.ridge;
                dbWidth.dValue = rti.width;
                dbVL.dValue = rti.vergeLeft;
                dbVR.dValue = rti.vergeRight;
                rtbInfo.Text = rti.info;
                lblMaterial.Text = rti.material;
                tbFormat.Text = rti.format;
                dbWeight.dValue = rti.weight;
                dbWidthMax.dValue = rti.deckWidthMax;
                dbWidthMin.dValue = rti.deckWidthMin;
                dbWidthHalf.dValue = rti.deckWidthHalf;
                tbTiltRange.Text = rti.tiltRange;


                // txtName.Tag carries the tile's Tag so that btnTakeOver_Click can write it back
                // unchanged.
                txtName.Tag = rti.Tag;
                dbLengthMax.dValue = rti.deckLengthMax;
                dbLengthMin.dValue = rti.deckLengthMin;


                // The fields become editable only in define mode, while the info box is enabled in
                // both modes.
                if (mDefine)
                    this.gpDef.Enabled = true;
                rtbInfo.Enabled = true;
                picBoxMat_Click(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Result of an OK in selection mode; null until then, and never set in define mode.
        /// </summary>
        private RoofTileInfo mRti;
        public RoofTileInfo RoofTile
        {
            get { return mRti; }
        }

        /// <summary>
        /// Runs before the selection leaves the current node, saving its name and field values into
        /// its RoofTileInfo so that switching tiles keeps the edits.
        /// </summary>
        private void advTree_BeforeNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            if (!mDefine)
                return;
            Node node = advTree.SelectedNode;
            if (node == null || node.Tag == null)
                return;
            (node.Tag as RoofTileInfo).name = node.Text;
            btnTakeOver_Click(null, null);
        }

        /// <summary>
        /// Moving a node within its own parent is always allowed. A move to a new parent is
        /// cancelled when the target is missing, is the root, is a tile, or is a manufacturer while
        /// the dragged node has no Tag (itself a manufacturer). Example: a tile dropped on another
        /// manufacturer passes every test and moves; a manufacturer dropped on the root is
        /// cancelled because the root has no parent.
        /// </summary>
        private void advTree_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            try
            {
                if (e.NewParentNode == e.OldParentNode)
                    return;
                if (e.NewParentNode == null)
                    e.Cancel = true;
                else if (e.NewParentNode.Parent == null)
                    e.Cancel = true;
                else if (e.NewParentNode.Tag != null && e.NewParentNode.Tag is RoofTileInfo)
                    e.Cancel = true;
                else if (e.Node.Tag == null && e.NewParentNode.Tag == null && e.NewParentNode.Parent != null)
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void advTree_AfterNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
        {
            
        }

        /// <summary>
        /// Serves two kinds of caller. A real click (non-null sender) opens ShowMaterialDlg with
        /// the current material and keeps the choice only on OK. Internal calls pass null and only
        /// fill in an empty material.
        /// </summary>
        private void picBoxMat_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SetMaterialPicture == null)
                    return;
                if (sender != null)
                {
                    using (ShowMaterialDlg smd = new ShowMaterialDlg())
                    {
                        smd.materialName = this.lblMaterial.Text;
                        if (smd.ShowDialog() != DialogResult.OK)
                            return;
                        this.lblMaterial.Text = smd.materialName;
                    }
                }
                else
                {
                    if (this.lblMaterial.Text == string.Empty)
                    {
                        MaterialDefaults md = new MaterialDefaults();
                        // An empty material label is replaced by a default string from
                        // MaterialDefaults.
                        this.lblMaterial.Text = md.GetMatStringByMachine(80461);
                    }
                }
                // Reached after a confirmed pick or after the null-sender path; a cancelled pick
                // returns before redrawing.
                SetMaterialPicture(this.picBoxMat, this.lblMaterial.Text);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void rtbMemo_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Opens the link clicked in rtbInfo through Process.Start.
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// If ImportPL2Dlg.exe exists, the current tree is saved to the exchange file, the exe
        /// runs, this thread waits for it to exit, and the file is read back, shown and saved.
        /// Otherwise the in-process ImportPL2Dlg receives mList, and on OK the tree is rebuilt from
        /// mList.
        /// </summary>
        private void btnImportPL2_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(Globals.mProgramPath + "//ImportPL2Dlg.exe"))
                {
                    // The tree is flattened first so that the exe sees tree edits that have not
                    // been saved yet.
                    CreateListFromTree();
                    SaveUnprotectedFile();
                    Process p = Process.Start(Globals.mProgramPath + "//ImportPL2Dlg.exe");
                    // Polls every 5000 ms; the dialog's thread is blocked until the process ends.
                    while (p.HasExited == false)
                        System.Threading.Thread.Sleep(5000);

                    // ReadFromUnprotectedFile also deletes the exchange file afterwards.
                    ReadFromUnprotectedFile();
                    CreateAdvTreeFromList();
                    SafeTofile();
                }
                else
                {
                   // This path does not call SafeTofile; the changes reach RoofTileDef.xml when OK
                   // is pressed in define mode.
                   ImportPL2Dlg dlg = new ImportPL2Dlg(mList,mStrMan);
                   if (dlg.ShowDialog() == DialogResult.OK)
                     CreateAdvTreeFromList();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Collects the AbsIdx values of tiles that carry a Tag into a ';'-separated string and
        /// hands it to the updater. The tiles come from the selected tile, from a manufacturer's
        /// tiles, or, for the root, from the tiles of every manufacturer. Example: a manufacturer
        /// with three tiles, two of them with a Tag and AbsIdx 4 and 9, gives "4;9".
        /// </summary>
        private void miUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // The current tree is saved to the exchange file first, as in the import.
                CreateListFromTree();
                SaveUnprotectedFile();
                Process p = null;
                string s = "";

                // A leaf node with a Tag is a single tile.
                if (advTree.SelectedNode.Nodes.Count == 0 && advTree.SelectedNode.Tag != null)
                {
                    RoofTileInfo rti = (advTree.SelectedNode.Tag as RoofTileInfo);
                    if(rti.Tag != null || rti.Tag != null)
                        s += rti.AbsIdx;

                }
                else
                {
                    // Otherwise each child is either a tile (a leaf with a Tag) or a manufacturer
                    // whose tiles are scanned one level deeper. A separator is added only before
                    // the second and later entries.
                    for (int i = 0; i < advTree.SelectedNode.Nodes.Count; i++)
                    {
                        if (advTree.SelectedNode.Nodes[i].Nodes.Count == 0 && advTree.SelectedNode.Nodes[i].Tag != null)
                        {
                            RoofTileInfo rti = (advTree.SelectedNode.Nodes[i].Tag as RoofTileInfo);
                            if (rti != null && rti.Tag != null)
                            {
                                if (s.Length > 0)
                                    s += ";";
                                s += rti.AbsIdx;
                            }
                        }
                        else
                        {
                            for (int j = 0; j < advTree.SelectedNode.Nodes[i].Nodes.Count; j++)
                            {
                                if (advTree.SelectedNode.Nodes[i].Nodes[j].Tag != null)
                                {
                                    RoofTileInfo rti = (advTree.SelectedNode.Nodes[i].Nodes[j].Tag as RoofTileInfo);
                                    if (rti != null && rti.Tag != null)
                                    {
                                        if (s.Length > 0)
                                            s += ";";
                                        s += rti.AbsIdx;
                                    }
                                }
                            }
                        }


                    }
                }


                // Nothing with a Tag was found, so nothing is updated.
                if (s == "")
                {
                    MessageBox.Show(mStrMan.FindStringByKey("NotUpdateTitle"));
                    return;
                }

                if (File.Exists(Globals.mProgramPath + "//ImportPL2Dlg.exe"))
                {
                    // The index list is passed to the exe as its command-line argument.
                    p = Process.Start(Globals.mProgramPath + "//ImportPL2Dlg.exe",s);
                    if (p != null)
                    {
                        while (p.HasExited == false)
                        {
                            System.Threading.Thread.Sleep(5000);
                        }
                    }
                    // The exe's results come back through the exchange file, as in the import.
                    ReadFromUnprotectedFile();
                    CreateAdvTreeFromList();
                    SafeTofile();

                }
                else
                {
                    // In-process, the list goes as a one-element array, and the result is reloaded
                    // from RoofTileDef.xml rather than taken from mList.
                    string[] strs = { s };
                    ImportPL2Dlg.UpdateData(strs, mStrMan);                    
                    FromFile();                    
                    CreateAdvTreeFromList();                  
                }
                // Calls the selection handler directly on advTree.SelectedNode to refresh the
                // fields.
                advTree_AfterNodeSelect(null,new DevComponents.AdvTree.AdvTreeNodeEventArgs(DevComponents.AdvTree.eTreeAction.Keyboard, advTree.SelectedNode));
                MessageBox.Show(mStrMan.FindStringByKey("DataUpToDate"));
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shows every item, then hides delete, rename and new tile when nothing or the root is
        /// selected; new group and update stay visible.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            miRename.Visible = miNewGroup.Visible = miDelete.Visible = miNewTile.Visible = true;
            if (advTree.SelectedNode == null || advTree.SelectedNode.Parent == null)
            {
                miDelete.Visible = false;
                miRename.Visible = false;
                miNewTile.Visible = false;
                return;
            }
        }

        private void miNewGroup_Click(object sender, EventArgs e)
        {
            // Manufacturers are always added under the root, whatever is selected, and open
            // straight into in-place renaming.
            Node node  = new Node(mStrMan.FindStringByKey("Manufactor"));
            advTree.Nodes[0].Nodes.Add(node);
            node.BeginEdit();
        }

        /// <summary>
        /// A new tile goes next to a selected tile or under a selected manufacturer, with an empty
        /// RoofTileInfo as its Tag.
        /// </summary>
        private void miNewTile_Click(object sender, EventArgs e)
        {
            Node node = new Node("Name");
            node.Tag = new RoofTileInfo();
            if (advTree.SelectedNode.Tag is RoofTileInfo)
                advTree.SelectedNode.Parent.Nodes.Add(node);
            else
            {
                // CreateListFromTree reads the root's children as manufacturers, so no tile is
                // added there.
                if (advTree.SelectedNode.Parent == null)
                    return;
                advTree.SelectedNode.Nodes.Add(node);
            }
            node.Parent.Expand();
            node.BeginEdit();
        }

        private void miRename_Click(object sender, EventArgs e)
        {
            try
            {
                // The root has no parent and cannot be renamed.
                if (advTree.SelectedNode == null || advTree.SelectedNode.Parent == null)
                    return;
                advTree.SelectedNode.BeginEdit();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void miDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The root cannot be removed; removing a manufacturer takes its tile nodes with
                // it.
                if (advTree.SelectedNode == null || advTree.SelectedNode.Parent == null)
                    return;
                advTree.SelectedNode.Parent.Nodes.Remove(advTree.SelectedNode);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds mList from scratch. Each child of the root becomes a manufacturer named by its
        /// node text, and each of that node's children adds its Tag, which is the same RoofTileInfo
        /// instance rather than a copy.
        /// </summary>
        private void CreateListFromTree()
        {
            try
            {
                mList = new List<RoofTileManufactor>();
                foreach (Node node in advTree.Nodes[0].Nodes)
                {
                    RoofTileManufactor manufactor = new RoofTileManufactor();
                    manufactor.name = node.Text;
                    foreach (Node tile in node.Nodes)
                    {
                        manufactor.roofTiles.Add(tile.Tag as RoofTileInfo);
                    }
                    this.mList.Add(manufactor);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears the root and refills it from mList: one node per manufacturer, and one per tile
        /// with its RoofTileInfo as Tag. It then applies mRoofTileName. Example: "M/T" splits into
        /// ["M","T"]. The last manufacturer named "M" (case ignored) is expanded, and the last tile
        /// named exactly "T", under any manufacturer, is selected.
        /// </summary>
        private void CreateAdvTreeFromList()
        {
            try
            {
                string[] strs = mRoofTileName.Split('/');
                int manufactorIdx = -1;
                Node rtNode = null;
                Node node = advTree.Nodes[0];
                node.Nodes.Clear();
                foreach (RoofTileManufactor manufactor in this.mList)
                {
                    Node manNode = new Node(manufactor.name);
                    foreach (RoofTileInfo rti in manufactor.roofTiles)
                    {
                        Node newRtNode = new Node(rti.name);
                        newRtNode.Tag = rti;
                        manNode.Nodes.Add(newRtNode);
                        // Without a '/' there is no tile part to match.
                        if (strs.Length > 1 && mRoofTileName.Trim() != "")
                            if (rti.name == strs[1])
                                rtNode = newRtNode;
                        
                    }
                    node.Nodes.Add(manNode);
                    if (mRoofTileName.Trim() != "")
                        if (strs[0].ToUpper() == manufactor.name.ToUpper())
                            manufactorIdx = manNode.Index;
                }

                // The preselection applies only when both parts are present; a name without '/'
                // expands nothing.
                if (mRoofTileName.Trim() != "" && strs.Length > 1)
                {
                    if (manufactorIdx != -1)
                        node.Nodes[manufactorIdx].ExpandAll();
                    if (rtNode != null)
                        advTree.SelectedNode = rtNode;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes mList to RoofTileDef.xml. A null mList returns from the whole method and skips
        /// both writes. XML errors are logged, while binary errors are rethrown.
        /// </summary>
        private void SafeTofile()
        {
            StreamWriter writer = null;
            try
            {
                if (this.mList == null)
                    return;

                XmlSerializer serializer = new XmlSerializer(typeof(List<RoofTileManufactor>));
                writer = new StreamWriter(Globals.mStandardPath + "XmlFiles\\RoofTileDef.xml", false);
                serializer.Serialize(writer, this.mList);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }

          
            // FileMode.Create truncates the same path, so the file ends up holding the
            // BinaryFormatter form, which FromFile tries first.
            FileStream fs = null;

            try
            {
                fs = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofTileDef.xml", FileMode.Create);
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(fs, this.mList);
            }
            catch (Exception se)
            {
                Console.WriteLine("Failed to serialize. Reason: " + se.Message);
                // Unlike the XML step, this failure goes back to the caller, and the callers shown
                // log it in their own catch.
                throw;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Writes mList as XML to the exchange file that the import and update paths read back. A
        /// null list writes nothing, and errors are logged, not thrown.
        /// </summary>
        private void SaveUnprotectedFile()
        {
            StreamWriter writer = null;
            try
            {
                if (this.mList == null)
                    return;

                XmlSerializer serializer = new XmlSerializer(typeof(List<RoofTileManufactor>));
                writer = new StreamWriter(Globals.mStandardPath + "XmlFiles\\RoofTileDef_unprotected.xml", false);
                serializer.Serialize(writer, this.mList);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Reads RoofTileDef.xml as BinaryFormatter data first and falls back to XML if that
        /// throws. Only when both fail is the second error rethrown, after both messages are
        /// written to the console. A failure to open the file at all propagates directly.
        /// </summary>
        private void FromFile()
        {
            FileStream fs = null;
            fs = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofTileDef.xml", FileMode.Open);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                this.mList = (List<RoofTileManufactor>)formatter.Deserialize(fs);
            }
            catch (Exception ex)
            {
                try
                {
                    // The first stream is closed before the file is reopened; the finally then
                    // closes whichever stream fs holds last.
                    if (fs != null)
                        fs.Close();

                    XmlSerializer serializer = new XmlSerializer(typeof(List<RoofTileManufactor>));
                    fs = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofTileDef.xml", FileMode.Open);
                    this.mList = (List<RoofTileManufactor>)serializer.Deserialize(fs);
                }
                catch (Exception ex2)
                {
                    Console.WriteLine("Failed to deserialize. Reason: " + ex.Message + " " + ex2.Message);
                    throw;
                }
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Loads mList from the exchange file, or calls FromFile when the file is absent. Read
        /// errors, including those from FromFile, are logged and leave mList unchanged.
        /// </summary>
        private void ReadFromUnprotectedFile()
        {
            FileStream fs = null;
            try
            {
                if (File.Exists(Globals.mStandardPath + "XmlFiles\\RoofTileDef_unprotected.xml") == false)
                {
                    FromFile();
                    return;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(List<RoofTileManufactor>));
                fs = new FileStream(Globals.mStandardPath + "XmlFiles\\RoofTileDef_unprotected.xml", FileMode.Open);
                this.mList = (List<RoofTileManufactor>)serializer.Deserialize(fs);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            // The exchange file is deleted after every attempt; File.Delete does not throw for a
            // missing file.
            File.Delete(Globals.mStandardPath + "XmlFiles\\RoofTileDef_unprotected.xml");
        }

        /// <summary>
        /// The designer container owns the context menu, so disposing it releases the menu too.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the layout from the resource file: the tree with its fixed root node and context
        /// menu, three field panels inside gpDef, and the event wiring for the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofTileDefinitionDlg));
            this.advTree = new DevComponents.AdvTree.AdvTree();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.miNewTile = new System.Windows.Forms.ToolStripMenuItem();
            this.miUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.miRename = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.nodeParent = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.gpDef = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpOther = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbWeight = new DoubleEdit.DoubleBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbFormat = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.picBoxMat = new System.Windows.Forms.PictureBox();
            this.lblMaterial = new DevComponents.DotNetBar.LabelX();
            this.lblMatName = new DevComponents.DotNetBar.LabelX();
            this.btnTakeOver = new DevComponents.DotNetBar.ButtonX();
            this.txtName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.gpWidth = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tbTiltRange = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthHalf = new DoubleEdit.DoubleBox();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.dbLengthMin = new DoubleEdit.DoubleBox();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.dbLengthMax = new DoubleEdit.DoubleBox();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthMin = new DoubleEdit.DoubleBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.dbWidthMax = new DoubleEdit.DoubleBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.dbVL = new DoubleEdit.DoubleBox();
            this.dbVR = new DoubleEdit.DoubleBox();
            this.dbWidth = new DoubleEdit.DoubleBox();
            this.lblWidth = new DevComponents.DotNetBar.LabelX();
            this.lblVL = new DevComponents.DotNetBar.LabelX();
            this.lblVR = new DevComponents.DotNetBar.LabelX();
            this.gpBatten = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbDis = new DoubleEdit.DoubleBox();
            this.dbRidge = new DoubleEdit.DoubleBox();
            this.dbLastDis = new DoubleEdit.DoubleBox();
            this.dbEaves = new DoubleEdit.DoubleBox();
            this.lblEaves = new DevComponents.DotNetBar.LabelX();
            this.lblRidge = new DevComponents.DotNetBar.LabelX();
            this.lblDis = new DevComponents.DotNetBar.LabelX();
            this.lblLastDis = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.rtbInfo = new System.Windows.Forms.RichTextBox();
            this.btnImportPL2 = new DevComponents.DotNetBar.ButtonX();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.gpDef.SuspendLayout();
            this.gpOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMat)).BeginInit();
            this.gpWidth.SuspendLayout();
            this.gpBatten.SuspendLayout();
            this.SuspendLayout();
            // 
            // advTree
            // 
            this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree.AllowDrop = true;
            resources.ApplyResources(this.advTree, "advTree");
            this.advTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree.ContextMenuStrip = this.contextMenu;
            this.advTree.DragDropNodeCopyEnabled = false;
            this.advTree.GridRowLines = true;
            this.advTree.HideSelection = true;
            this.advTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree.MultiNodeDragCountVisible = false;
            this.advTree.MultiNodeDragDropAllowed = false;
            this.advTree.Name = "advTree";
            this.advTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.nodeParent});
            this.advTree.NodesConnector = this.nodeConnector1;
            this.advTree.NodeStyle = this.elementStyle1;
            this.advTree.NodeStyleMouseOver = this.elementStyle2;
            this.advTree.NodeStyleSelected = this.elementStyle3;
            this.advTree.PathSeparator = ";";
            this.advTree.Styles.Add(this.elementStyle1);
            this.advTree.Styles.Add(this.elementStyle2);
            this.advTree.Styles.Add(this.elementStyle3);
            this.advTree.TabStop = false;
            this.advTree.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTree_BeforeNodeSelect);
            this.advTree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_AfterNodeSelect);
            this.advTree.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTree_BeforeNodeDrop);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewGroup,
            this.miNewTile,
            this.miUpdate,
            this.miRename,
            this.miDelete});
            this.contextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // miNewGroup
            // 
            this.miNewGroup.Name = "miNewGroup";
            resources.ApplyResources(this.miNewGroup, "miNewGroup");
            this.miNewGroup.Click += new System.EventHandler(this.miNewGroup_Click);
            // 
            // miNewTile
            // 
            this.miNewTile.Name = "miNewTile";
            resources.ApplyResources(this.miNewTile, "miNewTile");
            this.miNewTile.Click += new System.EventHandler(this.miNewTile_Click);
            // 
            // miUpdate
            // 
            this.miUpdate.Name = "miUpdate";
            resources.ApplyResources(this.miUpdate, "miUpdate");
            this.miUpdate.Click += new System.EventHandler(this.miUpdate_Click);
            // 
            // miRename
            // 
            this.miRename.Name = "miRename";
            resources.ApplyResources(this.miRename, "miRename");
            this.miRename.Click += new System.EventHandler(this.miRename_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // nodeParent
            // 
            this.nodeParent.DragDropEnabled = false;
            this.nodeParent.Expanded = true;
            this.nodeParent.Name = "nodeParent";
            resources.ApplyResources(this.nodeParent, "nodeParent");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(244)))), ((int)(((byte)(213)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(216)))), ((int)(((byte)(105)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Yellow";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(224)))), ((int)(((byte)(252)))));
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "BlueLight";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(84)))), ((int)(((byte)(115)))));
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOK.Name = "btnOK";
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabStop = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpDef
            // 
            resources.ApplyResources(this.gpDef, "gpDef");
            this.gpDef.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.gpDef.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpDef.Style.BackColorGradientAngle = 90;
            this.gpDef.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpDef.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDef.Style.BorderBottomWidth = 1;
            this.gpDef.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpDef.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDef.Style.BorderLeftWidth = 1;
            this.gpDef.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDef.Style.BorderRightWidth = 1;
            this.gpDef.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpDef.Style.BorderTopWidth = 1;
            this.gpDef.Style.CornerDiameter = 4;
            this.gpDef.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpDef.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpDef.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpDef.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpDef.Controls.Add(this.gpOther);
            this.gpDef.Controls.Add(this.btnTakeOver);
            this.gpDef.Controls.Add(this.txtName);
            this.gpDef.Controls.Add(this.gpWidth);
            this.gpDef.Controls.Add(this.gpBatten);
            this.gpDef.Controls.Add(this.lblName);
            this.gpDef.Name = "gpDef";
            this.gpDef.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpDef.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpOther
            // 
            this.gpOther.BackColor = System.Drawing.Color.Transparent;
            this.gpOther.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.gpOther.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpOther.Style.BackColorGradientAngle = 90;
            this.gpOther.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpOther.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOther.Style.BorderBottomWidth = 1;
            this.gpOther.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpOther.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOther.Style.BorderLeftWidth = 1;
            this.gpOther.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOther.Style.BorderRightWidth = 1;
            this.gpOther.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpOther.Style.BorderTopWidth = 1;
            this.gpOther.Style.CornerDiameter = 4;
            this.gpOther.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpOther.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpOther.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpOther.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpOther.Controls.Add(this.dbWeight);
            this.gpOther.Controls.Add(this.labelX3);
            this.gpOther.Controls.Add(this.tbFormat);
            this.gpOther.Controls.Add(this.labelX2);
            this.gpOther.Controls.Add(this.labelX1);
            this.gpOther.Controls.Add(this.picBoxMat);
            this.gpOther.Controls.Add(this.lblMaterial);
            this.gpOther.Controls.Add(this.lblMatName);
            resources.ApplyResources(this.gpOther, "gpOther");
            this.gpOther.Name = "gpOther";
            this.gpOther.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpOther.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbWeight
            // 
            this.dbWeight.decimalPlaces = 0;
            this.dbWeight.dValue = 0;
            resources.ApplyResources(this.dbWeight, "dbWeight");
            this.dbWeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWeight.Name = "dbWeight";
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            // 
            // tbFormat
            // 
            // 
            // 
            // 
            this.tbFormat.Border.Class = "TextBoxBorder";
            this.tbFormat.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbFormat, "tbFormat");
            this.tbFormat.Name = "tbFormat";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // picBoxMat
            // 
            resources.ApplyResources(this.picBoxMat, "picBoxMat");
            this.picBoxMat.Name = "picBoxMat";
            this.picBoxMat.TabStop = false;
            this.picBoxMat.Click += new System.EventHandler(this.picBoxMat_Click);
            // 
            // lblMaterial
            // 
            // 
            // 
            // 
            this.lblMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMaterial, "lblMaterial");
            this.lblMaterial.Name = "lblMaterial";
            // 
            // lblMatName
            // 
            // 
            // 
            // 
            this.lblMatName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblMatName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblMatName, "lblMatName");
            this.lblMatName.Name = "lblMatName";
            // 
            // btnTakeOver
            // 
            this.btnTakeOver.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTakeOver, "btnTakeOver");
            this.btnTakeOver.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnTakeOver.Name = "btnTakeOver";
            this.btnTakeOver.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnTakeOver.Click += new System.EventHandler(this.btnTakeOver_Click);
            // 
            // txtName
            // 
            // 
            // 
            // 
            this.txtName.Border.Class = "TextBoxBorder";
            this.txtName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // gpWidth
            // 
            this.gpWidth.BackColor = System.Drawing.Color.Transparent;
            this.gpWidth.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.gpWidth.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpWidth.Style.BackColorGradientAngle = 90;
            this.gpWidth.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpWidth.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWidth.Style.BorderBottomWidth = 1;
            this.gpWidth.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpWidth.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWidth.Style.BorderLeftWidth = 1;
            this.gpWidth.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWidth.Style.BorderRightWidth = 1;
            this.gpWidth.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpWidth.Style.BorderTopWidth = 1;
            this.gpWidth.Style.CornerDiameter = 4;
            this.gpWidth.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpWidth.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpWidth.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpWidth.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpWidth.Controls.Add(this.tbTiltRange);
            this.gpWidth.Controls.Add(this.labelX11);
            this.gpWidth.Controls.Add(this.dbWidthHalf);
            this.gpWidth.Controls.Add(this.labelX9);
            this.gpWidth.Controls.Add(this.dbLengthMin);
            this.gpWidth.Controls.Add(this.labelX6);
            this.gpWidth.Controls.Add(this.dbLengthMax);
            this.gpWidth.Controls.Add(this.labelX7);
            this.gpWidth.Controls.Add(this.dbWidthMin);
            this.gpWidth.Controls.Add(this.labelX5);
            this.gpWidth.Controls.Add(this.dbWidthMax);
            this.gpWidth.Controls.Add(this.labelX4);
            this.gpWidth.Controls.Add(this.dbVL);
            this.gpWidth.Controls.Add(this.dbVR);
            this.gpWidth.Controls.Add(this.dbWidth);
            this.gpWidth.Controls.Add(this.lblWidth);
            this.gpWidth.Controls.Add(this.lblVL);
            this.gpWidth.Controls.Add(this.lblVR);
            resources.ApplyResources(this.gpWidth, "gpWidth");
            this.gpWidth.Name = "gpWidth";
            this.gpWidth.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpWidth.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tbTiltRange
            // 
            // 
            // 
            // 
            this.tbTiltRange.Border.Class = "TextBoxBorder";
            this.tbTiltRange.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.tbTiltRange, "tbTiltRange");
            this.tbTiltRange.Name = "tbTiltRange";
            // 
            // labelX11
            // 
            // 
            // 
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            // 
            // dbWidthHalf
            // 
            this.dbWidthHalf.decimalPlaces = 0;
            this.dbWidthHalf.dValue = 0;
            resources.ApplyResources(this.dbWidthHalf, "dbWidthHalf");
            this.dbWidthHalf.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthHalf.Name = "dbWidthHalf";
            // 
            // labelX9
            // 
            // 
            // 
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            // 
            // dbLengthMin
            // 
            this.dbLengthMin.decimalPlaces = 0;
            this.dbLengthMin.dValue = 0;
            resources.ApplyResources(this.dbLengthMin, "dbLengthMin");
            this.dbLengthMin.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLengthMin.Name = "dbLengthMin";
            // 
            // labelX6
            // 
            // 
            // 
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            // 
            // dbLengthMax
            // 
            this.dbLengthMax.decimalPlaces = 0;
            this.dbLengthMax.dValue = 0;
            resources.ApplyResources(this.dbLengthMax, "dbLengthMax");
            this.dbLengthMax.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLengthMax.Name = "dbLengthMax";
            // 
            // labelX7
            // 
            // 
            // 
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // dbWidthMin
            // 
            this.dbWidthMin.decimalPlaces = 0;
            this.dbWidthMin.dValue = 0;
            resources.ApplyResources(this.dbWidthMin, "dbWidthMin");
            this.dbWidthMin.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthMin.Name = "dbWidthMin";
            // 
            // labelX5
            // 
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            // 
            // dbWidthMax
            // 
            this.dbWidthMax.decimalPlaces = 0;
            this.dbWidthMax.dValue = 0;
            resources.ApplyResources(this.dbWidthMax, "dbWidthMax");
            this.dbWidthMax.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthMax.Name = "dbWidthMax";
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            // 
            // dbVL
            // 
            this.dbVL.decimalPlaces = 0;
            this.dbVL.dValue = 0;
            resources.ApplyResources(this.dbVL, "dbVL");
            this.dbVL.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbVL.Name = "dbVL";
            // 
            // dbVR
            // 
            this.dbVR.decimalPlaces = 0;
            this.dbVR.dValue = 0;
            resources.ApplyResources(this.dbVR, "dbVR");
            this.dbVR.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbVR.Name = "dbVR";
            // 
            // dbWidth
            // 
            this.dbWidth.decimalPlaces = 0;
            this.dbWidth.dValue = 0;
            resources.ApplyResources(this.dbWidth, "dbWidth");
            this.dbWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidth.Name = "dbWidth";
            // 
            // lblWidth
            // 
            // 
            // 
            // 
            this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // lblVL
            // 
            // 
            // 
            // 
            this.lblVL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVL.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblVL, "lblVL");
            this.lblVL.Name = "lblVL";
            // 
            // lblVR
            // 
            // 
            // 
            // 
            this.lblVR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblVR.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblVR, "lblVR");
            this.lblVR.Name = "lblVR";
            // 
            // gpBatten
            // 
            this.gpBatten.BackColor = System.Drawing.Color.Transparent;
            this.gpBatten.CanvasColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.gpBatten.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpBatten.Style.BackColorGradientAngle = 90;
            this.gpBatten.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpBatten.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBatten.Style.BorderBottomWidth = 1;
            this.gpBatten.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpBatten.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBatten.Style.BorderLeftWidth = 1;
            this.gpBatten.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBatten.Style.BorderRightWidth = 1;
            this.gpBatten.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpBatten.Style.BorderTopWidth = 1;
            this.gpBatten.Style.CornerDiameter = 4;
            this.gpBatten.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpBatten.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpBatten.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpBatten.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpBatten.Controls.Add(this.dbDis);
            this.gpBatten.Controls.Add(this.dbRidge);
            this.gpBatten.Controls.Add(this.dbLastDis);
            this.gpBatten.Controls.Add(this.dbEaves);
            this.gpBatten.Controls.Add(this.lblEaves);
            this.gpBatten.Controls.Add(this.lblRidge);
            this.gpBatten.Controls.Add(this.lblDis);
            this.gpBatten.Controls.Add(this.lblLastDis);
            resources.ApplyResources(this.gpBatten, "gpBatten");
            this.gpBatten.Name = "gpBatten";
            this.gpBatten.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpBatten.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbDis
            // 
            this.dbDis.decimalPlaces = 0;
            this.dbDis.dValue = 0;
            resources.ApplyResources(this.dbDis, "dbDis");
            this.dbDis.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDis.Name = "dbDis";
            // 
            // dbRidge
            // 
            this.dbRidge.decimalPlaces = 0;
            this.dbRidge.dValue = 0;
            resources.ApplyResources(this.dbRidge, "dbRidge");
            this.dbRidge.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRidge.Name = "dbRidge";
            // 
            // dbLastDis
            // 
            this.dbLastDis.decimalPlaces = 0;
            this.dbLastDis.dValue = 0;
            resources.ApplyResources(this.dbLastDis, "dbLastDis");
            this.dbLastDis.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLastDis.Name = "dbLastDis";
            // 
            // dbEaves
            // 
            this.dbEaves.decimalPlaces = 0;
            this.dbEaves.dValue = 0;
            resources.ApplyResources(this.dbEaves, "dbEaves");
            this.dbEaves.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbEaves.Name = "dbEaves";
            // 
            // lblEaves
            // 
            // 
            // 
            // 
            this.lblEaves.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblEaves.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblEaves, "lblEaves");
            this.lblEaves.Name = "lblEaves";
            // 
            // lblRidge
            // 
            // 
            // 
            // 
            this.lblRidge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblRidge.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRidge, "lblRidge");
            this.lblRidge.Name = "lblRidge";
            // 
            // lblDis
            // 
            // 
            // 
            // 
            this.lblDis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDis.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDis, "lblDis");
            this.lblDis.Name = "lblDis";
            // 
            // lblLastDis
            // 
            // 
            // 
            // 
            this.lblLastDis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblLastDis.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLastDis, "lblLastDis");
            this.lblLastDis.Name = "lblLastDis";
            // 
            // lblName
            // 
            // 
            // 
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.BackColor = System.Drawing.Color.Transparent;
            this.labelX8.Name = "labelX8";
            // 
            // rtbInfo
            // 
            resources.ApplyResources(this.rtbInfo, "rtbInfo");
            this.rtbInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbInfo.Name = "rtbInfo";
            this.rtbInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbMemo_LinkClicked);
            // 
            // btnImportPL2
            // 
            this.btnImportPL2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnImportPL2, "btnImportPL2");
            this.btnImportPL2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnImportPL2.Name = "btnImportPL2";
            this.btnImportPL2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnImportPL2.Click += new System.EventHandler(this.btnImportPL2_Click);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            resources.ApplyResources(this.node2, "node2");
            // 
            // RoofTileDefinitionDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelX8);
            this.Controls.Add(this.rtbInfo);
            this.Controls.Add(this.gpDef);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnImportPL2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.advTree);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoofTileDefinitionDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.RoofTileDefinitionDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.gpDef.ResumeLayout(false);
            this.gpOther.ResumeLayout(false);
            this.gpOther.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxMat)).EndInit();
            this.gpWidth.ResumeLayout(false);
            this.gpWidth.PerformLayout();
            this.gpBatten.ResumeLayout(false);
            this.gpBatten.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
