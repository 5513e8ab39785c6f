/*
 * Shows a dialog that groups a project's timbers by material and lists their summed attributes in
 * a five-column tree. On Load, CreateMaterialList chooses layer mode when any layer is in use and
 * build-section mode otherwise. It asks a list builder for one material list per used layer or
 * used build section, then walks the same items in the same order, so each list is matched to its
 * node by a running index. CreateBoughUnderStorey turns each list into rows, and AddListToSumList
 * merges lists into totals. Rows carry timber ID lists that a selected row passes on for
 * highlighting, and Save writes the tree as tab-separated text.
 */
namespace ObnoRex.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using BeaverDll.Common;

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;

    using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

    public class PreviewDlg : Office2007Form
    {
        /// <summary>
        /// Source of the layers, storeys, build sections and timbers that are read while the tree
        /// is filled.
        /// </summary>
        Project mProject;

        /// <summary>
        /// Supplies the localised strings through mResMan and the Raltalia object whose
        /// HighlightTimbers receives the IDs of a selected row.
        /// </summary>
        Plugin mPlugin;

        private IContainer components;

        private ButtonX btnOk;

        private LabelX labelX1;

        private AdvTree advTree1;

        private ElementStyle elementStyle1;

        private ColumnHeader colStorey;

        private ColumnHeader colBuildSec;

        private ColumnHeader colMaterial;

        private ColumnHeader colAttribut;

        private ButtonX btnSave;

        private ColumnHeader colTimber;

        /// <summary>
        /// Both fields are set before the Load event can fire, so CreateMaterialList can read them.
        /// </summary>
        public PreviewDlg(Project prj, Plugin plug)
        {
            this.InitializeComponent();
            this.mProject = prj;
            this.mPlugin = plug;
        }

        /// <summary>
        /// Fills the tree once, when the form first loads. An exception is logged and the dialog
        /// stays open with whatever rows were built.
        /// </summary>
        private void PreviewDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.CreateMaterialList();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the whole tree. In storey mode the top nodes are green storeys, each holding a
        /// blue row per used build section and a total row. In layer mode the top nodes are blue
        /// layers, with material rows placed directly under them.
        /// </summary>
        private void CreateMaterialList()
        {
            try
            {
                List<List<TimberMaterial>> allList = null;
                bool bLayers = this.AreLayersToUse();
                if (bLayers)
                {
                    allList = this.CreateListFromLayer();
                }
                else
                {
                    allList = this.CreateListFromBuilSecs();
                }
                // A builder returns null only after it has caught and logged an exception. The
                // localised message is shown and the tree stays empty.
                if (allList == null)
                {
                    MessageBoxEx.Show(this.mPlugin.mResMan.GetString("NowData"));
                    return;
                }

                List<TimberMaterial> sumProdTree = new List<TimberMaterial>();
                // A single running index into allList. It must advance exactly as the builder
                // added entries: one per used layer, or one per used build section in
                // storey-then-section order. Otherwise a node would show another item's materials.
                int iIndex = -1;
                bool bManyWhatever = false;
                if (bLayers)
                {
                    foreach (Layer l in this.mProject.mLayers)
                    {
                        if (l.Use)
                        {
                            iIndex++;
                            Node node = new Node(l.Name);
                            node.Style = new ElementStyle();
                            node.Style.TextColor = Color.Blue;
                            this.advTree1.Nodes.Add(node);
                            List<TimberMaterial> matsOfList = allList[iIndex];
                            // Layer rows get no extra group row, and the name argument is unused
                            // here.
                            this.CreateBoughUnderStorey(node, "", matsOfList, false);
                            this.AddListToSumList(sumProdTree, matsOfList);
                        }
                    }
                    // The grand total is decided from the count of all layers, whether or not each
                    // is in use.
                    bManyWhatever = this.mProject.mLayers.Count > 1;
                }
                else
                {
                    foreach (Storey st in this.mProject.mBuild.mStoreys)
                    {
                        // Only storeys for which IsToUse holds get a node and take part in the
                        // totals.
                        if (st.IsToUse())
                        {
                            List<TimberMaterial> sumStorey = new List<TimberMaterial>();
                            Node node = new Node(st.Name);
                            node.Style = new ElementStyle();
                            node.Style.TextColor = Color.Green;
                            this.advTree1.Nodes.Add(node);
                            foreach (BuildSection bs in st.mBuildSecs)
                            {
                                if (bs.Use)
                                {
                                    iIndex++;
                                    List<TimberMaterial> matsOfList = allList[iIndex];
                                    this.CreateBoughUnderStorey(node, bs.Name, matsOfList, true);
                                    // Each section's list is merged twice: once into the storey
                                    // total and once into the grand total.
                                    this.AddListToSumList(sumStorey, matsOfList);
                                    this.AddListToSumList(sumProdTree, matsOfList);
                                }
                            }
                            // The storey total row comes after all of that storey's section rows
                            // and is labelled with the localised "Ges" string.
                            this.CreateBoughUnderStorey(node, this.mPlugin.mResMan.GetString("Ges"), sumStorey, true);
                            node.Expand();
                        }
                    }
                    bManyWhatever = this.mProject.mBuild.mStoreys.Count > 1;
                }
                // Adds a green top node holding the merged materials of every shown layer or
                // section.
                if (bManyWhatever)
                {
                    Node sumNode = new Node(this.mPlugin.mResMan.GetString("Ges"));
                    sumNode.Style = new ElementStyle();
                    sumNode.Style.TextColor = Color.Green;
                    this.advTree1.Nodes.Add(sumNode);
                    this.CreateBoughUnderStorey(sumNode, "", sumProdTree, false);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Merges mats into sum by material Name. A name that is missing from sum gets a new entry
        /// with the same name and long name, and its attributes are then summed in. Timber names
        /// and IDs are not copied. Total rows therefore list no timbers, and their material row is
        /// tagged with an empty ID list.
        /// </summary>
        private void AddListToSumList(List<TimberMaterial> sum, List<TimberMaterial> mats)
        {
            try
            {
                foreach (TimberMaterial t in mats)
                {
                    TimberMaterial mat = this.GetTimberMaterial(sum, t.Name);
                    if (mat == null)
                    {
                        mat = new TimberMaterial(t.Name, t.LongName);
                        sum.Add(mat);
                    }
                    this.AddAttributesToTimberMaterialAtts(mat, t.mAtts);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes one block of rows per material that has attributes. The block starts with a
        /// material row tagged with all of the material's IDs. Next comes one row per attribute,
        /// with the long name only on the first of them. Timber names are then placed beside the
        /// attribute rows; when they outnumber the attributes, the extra names get rows of their
        /// own.
        /// </summary>
        private void CreateBoughUnderStorey(Node parent, string name, List<TimberMaterial> mats, bool createParentNode)
        {
            try
            {
                Node pParent;
                Cell c;
                // With createParentNode, a blue group row labelled name is added under parent and
                // the materials go beneath it. Otherwise they go straight under parent.
                if (createParentNode)
                {
                    pParent = new Node();
                    pParent.Style = new ElementStyle();
                    pParent.Style.TextColor = Color.Blue;
                    c = new Cell(name);
                    pParent.Cells.Add(c);
                    parent.Nodes.Add(pParent);
                }
                else
                {
                    pParent = parent;
                }
                foreach (TimberMaterial m in mats)
                {
                    // A material with no attributes produces no rows at all, even when timbers use
                    // it. This also hides the build-section Attribute entry when no timber had
                    // free attributes.
                    if (m.mAtts != null && m.mAtts.Count >= 1)
                    {
                        Node boughNode = new Node();
                        c = new Cell();
                        Cell c1 = new Cell(m.Name);

                        // Flattens every per-name ID list, so selecting the material row
                        // highlights every timber of that material.
                        List<int> arrayIds = new List<int>();
                        foreach (List<int> lIDs in m.mTimberTreeIDs)
                        {
                            foreach (int id in lIDs)
                            {
                                arrayIds.Add(id);
                            }

                        }
                        boughNode.Tag = arrayIds;
                        boughNode.Cells.Add(c);
                        boughNode.Cells.Add(c1);
                        pParent.Nodes.Add(boughNode);

                        bool bAddLongName = true;
                        foreach (TheAttribute at in m.mAtts)
                        {
                            boughNode = new Node();
                            c = new Cell();
                            if (bAddLongName)
                            {
                                c1 = new Cell(m.LongName);
                                bAddLongName = false;
                            }
                            else
                            {
                                c1 = new Cell();
                            }
                            Cell c2 = new Cell(at.ToString());
                            boughNode.Cells.Add(c);
                            boughNode.Cells.Add(c1);
                            boughNode.Cells.Add(c2);
                            pParent.Nodes.Add(boughNode);
                        }

                        // index counts the attribute rows not yet given a timber. For example,
                        // with 2 attributes and 3 timber names, the first two names fill the two
                        // attribute rows and the third name gets a new row.
                        int index = m.mAtts.Count;
                        int iCount = 0;
                        foreach (string timb in m.mTimberNames)
                        {
                            if (index > 0)
                            {
                                // Nodes.Count - index points into the attribute rows that were
                                // just appended, oldest first. With two of them at the end, index
                                // 2 selects the first and index 1 selects the second.
                                pParent.Nodes[pParent.Nodes.Count - index].Cells.Add(new Cell(timb));
                                // mTimberTreeIDs runs parallel to mTimberNames, so iCount picks
                                // the IDs that belong to this timber name and replaces the tag the
                                // attribute row already had.
                                pParent.Nodes[pParent.Nodes.Count - index].Tag = m.mTimberTreeIDs[iCount];
                                index--;
                            }
                            else
                            {
                                // Three empty cells precede the name, matching the three cells of
                                // an attribute row, so the name sits in the same position.
                                boughNode = new Node();
                                boughNode.Cells.Add(new Cell());
                                boughNode.Cells.Add(new Cell());
                                boughNode.Cells.Add(new Cell());
                                boughNode.Cells.Add(new Cell(timb));
                                boughNode.Tag = m.mTimberTreeIDs[iCount];
                                pParent.Nodes.Add(boughNode);
                            }
                            iCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns one material list per used build section, in storey order and then section
        /// order, across all storeys. A list may start with a "Generell" entry holding the
        /// section's own attributes. It always has an "Attribute" entry for free timber attributes,
        /// followed by one entry per distinct timber material.
        /// </summary>
        private List<List<TimberMaterial>> CreateListFromBuilSecs()
        {
            try
            {
                List<List<TimberMaterial>> states = new List<List<TimberMaterial>>();
                foreach (Storey st in this.mProject.mBuild.mStoreys)
                {
                    foreach (BuildSection bs in st.mBuildSecs)
                    {
                        if (bs.Use)
                        {
                            List<TimberMaterial> matList = new List<TimberMaterial>();

                            // create list for attributes
                            if (bs.mAttribs != null && bs.mAttribs.Count > 0)
                            {
                                TimberMaterial tmAttGen = new TimberMaterial(this.mPlugin.mResMan.GetString("Generell"), "");
                                foreach (TheAttribute at in bs.mAttribs)
                                {
                                    tmAttGen.mAtts.Add(at.Clone(null));
                                }
                                matList.Add(tmAttGen);
                            }

                            // This entry is added even when no timber has free attributes.
                            // CreateBoughUnderStorey then skips it because its attribute list is
                            // empty.
                            TimberMaterial tmAtt = new TimberMaterial(this.mPlugin.mResMan.GetString("Attribute"), "");
                            matList.Add(tmAtt);

                            // insert a liste for each timber material
                            foreach (BaseTimber tim in bs.mTims)
                            {
                                // Materials are matched by their exact name. The first timber with
                                // a given material supplies the long name.
                                TimberMaterial tm = this.GetTimberMaterial(matList, tim.Material);
                                if (tm == null)
                                {
                                    tm = new TimberMaterial(tim.Material, tim.MaterialLong);
                                    matList.Add(tm);
                                }
                                tm.AddTimberName(tim.Name, tim.ID);
                                this.AddAttributesToTimberMaterialAtts(tm, tim.mAttribs);
                                // Timbers that have free attributes are also listed under the
                                // Attribute entry, and those attributes are summed there.
                                if (tim.mFreeAttribs.Count != 0)
                                {
                                    tmAtt.AddTimberName(tim.Name, tim.ID);
                                    this.AddAttributesToTimberMaterialAtts(tmAtt, tim.mFreeAttribs);
                                }
                            }
                            states.Add(matList);
                        }
                    }
                }
                return states;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns one material list per used layer, in mLayers order. First, for each used layer,
        /// it gathers every timber of every build section whose Layer equals the layer's
        /// LayerNumber, regardless of the Use flags of storeys or sections. It then groups those
        /// timbers by material, summing their attributes. It adds no Generell or Attribute entries
        /// and reads no free attributes.
        /// </summary>
        private List<List<TimberMaterial>> CreateListFromLayer()
        {
            try
            {
                List<List<BaseTimber>> layers = new List<List<BaseTimber>>();

                // Sort the timbers
                foreach (Layer l in this.mProject.mLayers)
                {
                    if (!l.Use)
                    {
                        continue;
                    }
                    List<BaseTimber> timbersOfLayer = new List<BaseTimber>();
                    foreach (Storey st in this.mProject.mBuild.mStoreys)
                    {
                        foreach (BuildSection bs in st.mBuildSecs)
                        {
                            foreach (BaseTimber tim in bs.mTims)
                            {
                                if (tim.Layer == l.LayerNumber)
                                {
                                    timbersOfLayer.Add(tim);
                                }
                            }
                        }
                    }
                    layers.Add(timbersOfLayer);
                }

                // Fill the materials with attributes and timbers
                List<List<TimberMaterial>> materialTimberLayer = new List<List<TimberMaterial>>();

                foreach (List<BaseTimber> layerBt in layers)
                {
                    List<TimberMaterial> materials = new List<TimberMaterial>();

                    foreach (BaseTimber bt in layerBt)
                    {
                        TimberMaterial tm = this.GetTimberMaterial(materials, bt.Material);
                        if (tm == null)
                        {
                            tm = new TimberMaterial(bt.Material, bt.MaterialLong);
                            materials.Add(tm);
                        }
                        tm.AddTimberName(bt.Name, bt.ID);
                        this.AddAttributesToTimberMaterialAtts(tm, bt.mAttribs);
                    }
                    materialTimberLayer.Add(materials);
                }

                return materialTimberLayer;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Merges atts into tm by attribute Name. The first occurrence of a name adds a clone.
        /// Later double or int values are added to the stored value, so 2.5 and 1.5 give 4.0.
        /// Attributes of other types keep the value from their first occurrence.
        /// </summary>
        private void AddAttributesToTimberMaterialAtts(TimberMaterial tm, List<TheAttribute> atts)
        {
            try
            {
                // A null material or a null list leaves tm unchanged.
                if (tm == null || atts == null)
                {
                    return;
                }
                foreach (TheAttribute at in atts)
                {
                    TheAttribute att = tm.GetAttribute(at.Name);
                    if (att == null)
                    {
                        att = at.Clone(null);
                        tm.mAtts.Add(att);
                    }
                    else if (att is TheAttributeDouble)
                    {
                        TheAttributeDouble att1 = (TheAttributeDouble)att;
                        // The incoming attribute is cast to the stored attribute's type. If a name
                        // carries a different type, the cast throws, the exception is logged, and
                        // the remaining attributes are not merged.
                        TheAttributeDouble at1 = (TheAttributeDouble)at;
                        att1.Value += at1.Value;
                    }
                    else if (att is TheAttributeInt)
                    {
                        TheAttributeInt att1 = (TheAttributeInt)att;
                        TheAttributeInt at1 = (TheAttributeInt)at;
                        att1.Value += at1.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Returns true as soon as one layer has Use set, so layer mode takes precedence over
        /// build-section mode. An empty layer list gives false.
        /// </summary>
        private bool AreLayersToUse()
        {
            try
            {
                foreach (Layer l in this.mProject.mLayers)
                {
                    if (l.Use)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return false;
        }

        /// <summary>
        /// Linear search that returns the first material whose Name is equal to name, or null when
        /// there is none.
        /// </summary>
        private TimberMaterial GetTimberMaterial(List<TimberMaterial> mats, string name)
        {
            try
            {
                foreach (TimberMaterial tm in mats)
                {
                    if (tm.Name == name)
                    {
                        return tm;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }

        /// <summary>
        /// Asks for a target path and writes the tree to it. Cancelling the dialog writes nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                String path = "";
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.ShowHelp = true;
                    dlg.Filter = this.mPlugin.mResMan.GetString("RichTexFile") + " (*.rtf)|*.rtf";
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    path = dlg.FileName;
                }

                // Writes tab-separated text despite the .rtf filter. Each empty cell becomes a tab
                // and each filled cell is followed by a tab, so the columns line up.
                using (StreamWriter sw = new StreamWriter(path))
                {
                    // write the bought
                    foreach (Node pNode in this.advTree1.Nodes)
                    {
                        sw.WriteLine(pNode.Text);
                        foreach (Node node in pNode.Nodes)
                        {
                            String text = "";
                            foreach (Cell c in node.Cells)
                            {
                                if (c.Text.Length < 1)
                                {
                                    text += "\t";
                                    continue;
                                }
                                text += c.Text + "\t";
                            }
                            sw.WriteLine(text);
                            foreach (Node node1 in node.Nodes)
                            {
                                text = "";
                                foreach (Cell c in node1.Cells)
                                {
                                    if (c.Text.Length < 1)
                                    {
                                        text += "\t";
                                        continue;
                                    }
                                    text += c.Text + "\t";
                                }
                                sw.WriteLine(text);
                            }
                        }
                    }
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Passes the ID list of the selected row on for highlighting.
        /// </summary>
        private void advTree1_SelectedIndexChanged(object sender, EventArgs e)
        {
            Node selNode = this.advTree1.SelectedNode;
            if (selNode == null)
            {
                return;
            }
            // Top nodes and group rows have no Tag and are ignored. Material and timber rows carry
            // a List<int>.
            if (selNode.Tag != null)
            {
                this.mPlugin.Raltalia.HighlightTimbers(selNode.Tag as List<int>);
            }
        }

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and adds the five tree columns in order: storey, build section,
        /// material, attribute and timber. It also wires the Load, OK, Save and tree-selection
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PreviewDlg));
            this.btnOk = new ButtonX();
            this.labelX1 = new LabelX();
            this.advTree1 = new AdvTree();
            this.colStorey = new ColumnHeader();
            this.colBuildSec = new ColumnHeader();
            this.colMaterial = new ColumnHeader();
            this.colAttribut = new ColumnHeader();
            this.colTimber = new ColumnHeader();
            this.elementStyle1 = new ElementStyle();
            this.btnSave = new ButtonX();
            ((ISupportInitialize)(this.advTree1)).BeginInit();
            base.SuspendLayout();
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.ColorTable = eButtonColor.BlueWithBackground;
            this.btnOk.Name = "btnOk";
            this.btnOk.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.advTree1.AccessibleRole = AccessibleRole.Outline;
            this.advTree1.AllowDrop = true;
            resources.ApplyResources(this.advTree1, "advTree1");
            this.advTree1.BackColor = SystemColors.Window;
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = eCornerType.Square;
            this.advTree1.Columns.Add(this.colStorey);
            this.advTree1.Columns.Add(this.colBuildSec);
            this.advTree1.Columns.Add(this.colMaterial);
            this.advTree1.Columns.Add(this.colAttribut);
            this.advTree1.Columns.Add(this.colTimber);
            this.advTree1.DragDropEnabled = false;
            this.advTree1.DragDropNodeCopyEnabled = false;
            this.advTree1.ExpandButtonType = eExpandButtonType.Triangle;
            this.advTree1.GridRowLines = true;
            this.advTree1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTree1.MultiNodeDragCountVisible = false;
            this.advTree1.MultiNodeDragDropAllowed = false;
            this.advTree1.Name = "advTree1";
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.SelectedIndexChanged += new EventHandler(this.advTree1_SelectedIndexChanged);
            this.colStorey.Name = "colStorey";
            resources.ApplyResources(this.colStorey, "colStorey");
            this.colStorey.Width.Absolute = 100;
            this.colBuildSec.Name = "colBuildSec";
            resources.ApplyResources(this.colBuildSec, "colBuildSec");
            this.colBuildSec.Width.Absolute = 100;
            this.colMaterial.Name = "colMaterial";
            resources.ApplyResources(this.colMaterial, "colMaterial");
            this.colMaterial.Width.Absolute = 150;
            this.colAttribut.Name = "colAttribut";
            resources.ApplyResources(this.colAttribut, "colAttribut");
            this.colAttribut.Width.Absolute = 200;
            this.colTimber.Name = "colTimber";
            resources.ApplyResources(this.colTimber, "colTimber");
            this.colTimber.Width.Absolute = 150;
            this.elementStyle1.CornerType = eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = SystemColors.ControlText;
            this.btnSave.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ColorTable = eButtonColor.BlueWithBackground;
            this.btnSave.Name = "btnSave";
            this.btnSave.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.advTree1);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.btnOk);
            this.DoubleBuffered = true;
            base.Name = "PreviewDlg";
            base.Load += new EventHandler(this.PreviewDlg_Load);
            ((ISupportInitialize)(this.advTree1)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
