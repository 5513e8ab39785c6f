/*
 * Shows a check-box tree of the project's storeys with their building sections and of its layers,
 * and writes each check mark straight into the Use flag of the matching section or layer, so the
 * changes stay in the project whether the dialog ends with OK or Cancel. Tree nodes find their
 * model objects by position: a node's Index, and its parent's Index, select entries of mStoreys,
 * mBuildSecs and mLayers. Selecting a node gathers the IDs of the timbers beneath it and passes
 * them to HiTim. OK stores the program path in an XML file and closes only once a target file name
 * is set; callers then read FileName and ElsaviaPath.
 */
namespace ObnoRex.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    using BeaverDll.Common;

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;

    using VelveRix;

    /// <summary>
    /// Export options: which storeys, building sections and layers are used, the project file to
    /// write and the costing program to start with it. The program path is kept in
    /// XmlFiles\Elsavia.xml (Root/ElsaviaPath) of the standard path.
    /// </summary>
    public class OptionsDlg : Office2007Form
    {
        /// <summary>
        /// The model that the tree reads and changes in place.
        /// </summary>
        Project mProject;

        /// <summary>
        /// Supplies the resource strings through mResMan and is handed on to the preview.
        /// </summary>
        Plugin mPlugin;

        /// <summary>
        /// Highlights the timbers of the selected storey, building section or layer.
        /// </summary>
        public IHighlightTimbersHandler HiTim;

        private AdvTree advTree1;

        private LabelX lblFile;

        private TextBoxX txtFile;

        private ButtonX btnFile;

        private LabelX lblElsavia;

        private TextBoxX txtElsavia;

        private ButtonX btnElsavia;

        private ButtonX btnPreview;

        private ButtonX btnOk;

        private ButtonX btnCancel;

        public OptionsDlg(Project prj, Plugin plug)
        {
            this.mProject = prj;
            this.mPlugin = plug;
            this.InitializeComponent();
            // Runs after InitializeComponent because it fills txtElsavia; it yields an empty text
            // when the file or entry is missing or cannot be read.
            this.txtElsavia.Text = this.ReadElsaviaPath();
            this.FillTree();
        }

        /// <summary>
        /// The project file to write.
        /// </summary>
        public string FileName
        {
            get { return this.txtFile.Text; }
        }

        /// <summary>
        /// The costing program started with the written file.
        /// </summary>
        public string ElsaviaPath
        {
            get { return this.txtElsavia.Text; }
        }

        private string ElsaviaXml
        {
            // Plain concatenation, so standardPath must end with a separator: "D:\\Std\\" gives
            // "D:\\Std\\XmlFiles\\Elsavia.xml".
            get { return Globals.standardPath + "XmlFiles\\Elsavia.xml"; }
        }

        /// <summary>
        /// The project node holds the storeys with their building sections, the layers node the
        /// layers; a check mark is the Use flag of the section or layer.
        /// </summary>
        private void FillTree()
        {
            try
            {
                Node prjNode = this.NewNode(this.mProject.Name.Length > 0 ? this.mProject.Name : this.mPlugin.mResMan.GetString("Proj"), NodeTag.Project, false);
                this.advTree1.Nodes.Add(prjNode);
                foreach (Storey st in this.mProject.mBuild.mStoreys)
                {
                    // A storey has no Use flag of its own here: its mark comes from IsToUse(), and
                    // a change to it only passes on to its sections.
                    Node stNode = this.NewNode(st.Name, NodeTag.Story, st.IsToUse());
                    prjNode.Nodes.Add(stNode);
                    foreach (BuildSection bs in st.mBuildSecs)
                    {
                        stNode.Nodes.Add(this.NewNode(bs.Name, NodeTag.BuildSec, bs.Use));
                    }
                }
                // Checked when any storey is in use, e.g. one of two storeys. Because this mark is
                // set by code, AfterCheck does not pass it on to the storeys, so their own marks
                // stay as read.
                prjNode.Checked = this.mProject.mBuild.mStoreys.Exists(st => st.IsToUse());
                prjNode.ExpandAll();

                Node layNode = this.NewNode(this.mPlugin.mResMan.GetString("Lay"), NodeTag.Layers, false);
                this.advTree1.Nodes.Add(layNode);
                foreach (Layer l in this.mProject.mLayers)
                {
                    layNode.Nodes.Add(this.NewNode(l.Name, NodeTag.Layer, l.Use));
                }
                // Same rule for the layers node: checked when at least one layer has Use set.
                layNode.Checked = this.mProject.mLayers.Exists(l => l.Use);
                layNode.Expand();
            }
            catch (Exception ex)
            {
                // A failure leaves the tree filled only up to the failing entry.
                Globals.AddError(ex);
            }
        }

        private Node NewNode(string text, NodeTag tag, bool check)
        {
            Node node = new Node(text);
            node.Tag = tag;
            node.Checked = check;
            return node;
        }

        /// <summary>
        /// A section or layer takes the check mark as its Use flag. A node above them that the user
        /// checks passes the check mark on to all nodes below it; a storey also when it got it
        /// passed on.
        /// </summary>
        private void advTree1_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            try
            {
                // The event names a cell, and the node that owns it carries the NodeTag.
                Node node = e.Cell != null ? e.Cell.Parent : null;
                if (node == null || !(node.Tag is NodeTag))
                {
                    return;
                }
                switch ((NodeTag)node.Tag)
                {
                    case NodeTag.BuildSec:
                        // Position lookup: the tree must keep the order FillTree built, or the
                        // flag lands on another section.
                        this.mProject.mBuild.mStoreys[node.Parent.Index].mBuildSecs[node.Index].Use = node.Checked;
                        break;
                    case NodeTag.Layer:
                        this.mProject.mLayers[node.Index].Use = node.Checked;
                        break;
                    default:
                        // Example: the user checks the project node, its storeys get checked by
                        // code, each storey still passes the mark on because it is a Story, and
                        // every section then sets its Use flag. A code change of the project or
                        // layers node passes nothing on.
                        if (e.Action != eTreeAction.Code || (NodeTag)node.Tag == NodeTag.Story)
                        {
                            foreach (Node child in node.Nodes)
                            {
                                child.Checked = node.Checked;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Highlights the timbers below the selected node.
        /// </summary>
        private void advTree1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Node node = this.advTree1.SelectedNode;
                // Without a handler there is nothing to highlight, so no IDs are gathered.
                if (node == null || this.HiTim == null)
                {
                    return;
                }
                List<int> ids = new List<int>();
                // The project and layers nodes fall to default and highlight nothing.
                switch ((NodeTag)node.Tag)
                {
                    case NodeTag.Story:
                        foreach (BuildSection bs in this.mProject.mBuild.mStoreys[node.Index].mBuildSecs)
                        {
                            bs.mTims.ForEach(t => ids.Add(t.ID));
                        }
                        break;
                    case NodeTag.BuildSec:
                        this.mProject.mBuild.mStoreys[node.Parent.Index].mBuildSecs[node.Index].mTims.ForEach(t => ids.Add(t.ID));
                        break;
                    case NodeTag.Layer:
                        // Layers are matched by LayerNumber, not by list position; timbers with
                        // that number are taken from every section of every storey, whatever their
                        // Use flags.
                        int layer = this.mProject.mLayers[node.Index].LayerNumber;
                        foreach (Storey st in this.mProject.mBuild.mStoreys)
                        {
                            foreach (BuildSection bs in st.mBuildSecs)
                            {
                                bs.mTims.ForEach(t => { if (t.Layer == layer) ids.Add(t.ID); });
                            }
                        }
                        break;
                    default:
                        return;
                }
                // May be called with an empty list, e.g. for a storey whose sections hold no
                // timbers.
                this.HiTim(ids);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml";
                // Without a name yet, the project name with its extension and directory removed is
                // offered, e.g. "House.prj" gives "House.xml".
                dlg.FileName = this.txtFile.Text.Length > 0 ? this.txtFile.Text : Path.GetFileNameWithoutExtension(this.mProject.Name) + ".xml";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtFile.Text = dlg.FileName;
                }
            }
        }

        private void btnElsavia_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = this.mPlugin.mResMan.GetString("ProgDat") + " (*.exe)|*.exe";
                dlg.FileName = this.txtElsavia.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.txtElsavia.Text = dlg.FileName;
                }
            }
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The preview gets the same project object, with the Use flags as the tree has already
            // changed them.
            using (PreviewDlg dlg = new PreviewDlg(this.mProject, this.mPlugin))
            {
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Without a file name the file dialog is shown first; the dialog closes only with one.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // With an empty name the save dialog is shown; this check and the next are needed
            // because that dialog can be cancelled.
            if (this.txtFile.Text.Length == 0)
            {
                this.btnFile_Click(sender, e);
            }
            if (this.txtFile.Text.Length == 0)
            {
                return;
            }
            // Written even when empty, so clearing the box clears the stored path.
            this.WriteElsaviaPath(this.txtElsavia.Text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private string ReadElsaviaPath()
        {
            try
            {
                if (File.Exists(this.ElsaviaXml))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(this.ElsaviaXml);
                    // The path is taken from the document root, so the top element must be named
                    // Root.
                    XmlNode node = doc.SelectSingleNode("Root/ElsaviaPath");
                    if (node != null)
                    {
                        return node.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return "";
        }

        /// <summary>
        /// Sets Root/ElsaviaPath; the other entries of the file stay.
        /// </summary>
        private void WriteElsaviaPath(string path)
        {
            try
            {
                // No directory is created, so without XmlFiles nothing is stored.
                if (!Directory.Exists(Path.GetDirectoryName(this.ElsaviaXml)))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                // Starting from the existing file keeps its other entries; Root and ElsaviaPath
                // are added only when absent.
                if (File.Exists(this.ElsaviaXml))
                {
                    doc.Load(this.ElsaviaXml);
                }
                XmlNode root = doc.SelectSingleNode("Root");
                if (root == null)
                {
                    root = doc.AppendChild(doc.CreateElement("Root"));
                }
                XmlNode node = root.SelectSingleNode("ElsaviaPath");
                if (node == null)
                {
                    node = root.AppendChild(doc.CreateElement("ElsaviaPath"));
                }
                node.InnerText = path;
                // Overwrites the file, saved as UTF-16 through the writer.
                using (StreamWriter writer = new StreamWriter(this.ElsaviaXml, false, Encoding.Unicode))
                {
                    doc.Save(writer);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, and btnOk_Click still closes the dialog.
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Besides layout, wires the tree's check and selection handlers; Cancel closes through its
        /// DialogResult, and Enter runs btnOk_Click as the accept button.
        /// </summary>
        private void InitializeComponent()
        {
            this.advTree1 = new AdvTree();
            this.lblFile = new LabelX();
            this.txtFile = new TextBoxX();
            this.btnFile = new ButtonX();
            this.lblElsavia = new LabelX();
            this.txtElsavia = new TextBoxX();
            this.btnElsavia = new ButtonX();
            this.btnPreview = new ButtonX();
            this.btnOk = new ButtonX();
            this.btnCancel = new ButtonX();
            base.SuspendLayout();
            this.advTree1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.advTree1.CheckBoxes = true;
            this.advTree1.DragDropEnabled = false;
            this.advTree1.Location = new Point(12, 12);
            this.advTree1.Name = "advTree1";
            this.advTree1.Size = new Size(376, 300);
            this.advTree1.AfterCheck += new AdvTreeCellEventHandler(this.advTree1_AfterCheck);
            this.advTree1.SelectedIndexChanged += new EventHandler(this.advTree1_SelectedIndexChanged);
            this.lblFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblFile.Location = new Point(12, 324);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(80, 20);
            this.lblFile.Text = "Datei:";
            this.txtFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFile.Location = new Point(96, 322);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new Size(256, 20);
            this.btnFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFile.Location = new Point(358, 320);
            this.btnFile.Name = "btnFile";
            this.btnFile.Size = new Size(30, 24);
            this.btnFile.Text = "...";
            this.btnFile.Click += new EventHandler(this.btnFile_Click);
            this.lblElsavia.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblElsavia.Location = new Point(12, 354);
            this.lblElsavia.Name = "lblElsavia";
            this.lblElsavia.Size = new Size(80, 20);
            this.lblElsavia.Text = "Elsavia:";
            this.txtElsavia.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtElsavia.Location = new Point(96, 352);
            this.txtElsavia.Name = "txtElsavia";
            this.txtElsavia.Size = new Size(256, 20);
            this.btnElsavia.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnElsavia.Location = new Point(358, 350);
            this.btnElsavia.Name = "btnElsavia";
            this.btnElsavia.Size = new Size(30, 24);
            this.btnElsavia.Text = "...";
            this.btnElsavia.Click += new EventHandler(this.btnElsavia_Click);
            this.btnPreview.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnPreview.Location = new Point(12, 388);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(90, 26);
            this.btnPreview.Text = "Vorschau";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(202, 388);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 26);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(298, 388);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 26);
            this.btnCancel.Text = "Abbrechen";
            base.AcceptButton = this.btnOk;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(400, 426);
            base.Controls.Add(this.advTree1);
            base.Controls.Add(this.lblFile);
            base.Controls.Add(this.txtFile);
            base.Controls.Add(this.btnFile);
            base.Controls.Add(this.lblElsavia);
            base.Controls.Add(this.txtElsavia);
            base.Controls.Add(this.btnElsavia);
            base.Controls.Add(this.btnPreview);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.btnCancel);
            base.Name = "OptionsDlg";
            base.StartPosition = FormStartPosition.CenterParent;
            base.Text = "Elsavia";
            base.ResumeLayout(false);
        }
    }
}
