/*
 * Lets the user review a drawing's layers in a tree, toggle each layer's Visible and Locked flags,
 * add, rename and delete layers, and preview the visible ones. The constructor fills the tree from
 * the layer collection and tags each node with its layer. The key and edit handlers change only
 * the tree, and they queue deletions in mLayers. Nothing is written to the collection until EndOK,
 * which removes queued layers, appends new ones and copies node text and check states back onto
 * the tagged layers.
 */
using System;

using BeaverDll.View2D;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Elements2D
{
    public partial class Layer2dDlg : BeaverBaseForm
    {
        /// <summary>
        /// The active layer: its node is shown in blue, and the Delete handler refuses to remove
        /// it.
        /// </summary>
        LayerObjects mCurrent;

        /// <summary>
        /// Layers the user has deleted; they are taken out of the collection only in EndOK.
        /// </summary>
        PartialObjects mLayers = new PartialObjects();

        public bool mbRebuild;

        public
        Layer2dDlg(MDIParent parent, PartialObjects layers, LayerObjects current)
            : base(parent)
        {
            InitializeComponent();
            buttonCancelVisible = false;

            // The base form's standard buttons are reused here: this one runs the preview in
            // FromStandard, and the other adds a layer in SaveStandard.
            FromStandardButton.Text = mStrMan.FindStringByKey("Apply");
            FromStandardButton.Location = new System.Drawing.Point(350, FromStandardButton.Location.Y);
            AsStandardButton.Text = mStrMan.FindStringByKey("NewLayer");
            AsStandardButton.Size = new System.Drawing.Size(150, AsStandardButton.Size.Height);

            Node nd = new Node(layers.Name, NodeStyles.BlueMist);
            nd.Selectable = false;

            ElementStyle noDeletableStyle = new ElementStyle(System.Drawing.Color.Gray);
            Node node;
            int count = 0;
            foreach (LayerObjects lay in layers)
            {
                if (lay.Name != null)
                {
                    node = new Node(lay.Name);
                    node.Tag = lay;
                    // Cell 1 holds Visible and cell 2 holds Locked, matching the tree's second and
                    // third columns; the handlers below rely on these indexes.
                    for (int i = 1; i != 3; i++)
                    {
                        node.Cells.Add(new Cell());
                        node.Cells[i].CheckBoxVisible = true;

                        if (i == 1)
                        { node.Cells[i].Checked = lay.Visible; }
                        else
                        { node.Cells[i].Checked = lay.Locked; }
                    }
                    // Type 0 layers go to the end, while other layers are grayed and inserted at
                    // the front in their original order, so layers of types 0, 2, 0, 5 give the
                    // node order 2, 5, 0, 0.
                    if (lay.TypeNum == 0) { nd.Nodes.Add(node); }
                    else
                    {
                        node.Cells[0].StyleNormal = noDeletableStyle;
                        nd.Nodes.Insert(count++, node);
                    }
                }
            }
            treeLayers.Nodes.Add(nd);

            treeLayers.FindNodeByText(current.Name).Cells[0].StyleNormal = new ElementStyle(System.Drawing.Color.Blue);

            treeLayers.Tag = layers;
            treeLayers.ExpandAll();

            mCurrent = current;
            noDeletableStyle.Dispose();
        }

        protected override void SaveStandard()
        {
            // Adds an untagged node with Visible checked and opens its name for editing; it
            // becomes a layer only in EndOK, and only if its text is not empty.
            Node node = new Node();

            for (int i = 1; i != 3; i++)
            {
                node.Cells.Add(new Cell());
                node.Cells[i].CheckBoxStyle = eCheckBoxStyle.CheckBox;
                node.Cells[i].CheckBoxVisible = true;

            }

            treeLayers.Nodes[0].Nodes.Add(node);
            node.Cells[1].Checked = true;
            node.BeginEdit();
        }

        protected override void FromStandard()
        {
            PartialObjects pa = new PartialObjects();
            // Only tagged nodes with Visible checked are previewed, so new unsaved layers and
            // hidden layers are left out.
            foreach (Node nd in treeLayers.Nodes[0].Nodes)
            {
                if ((nd.Tag != null) && nd.Cells[1].Checked)
                {
                    pa.Add(nd.Tag as LayerObjects);
                }
            }

            ChildView2D child = new ChildView2D(mMdiParent);
            child.graphics2D.Add(new BeaverDll.View2D.D2DPartialGraphics(child.graphics2D));
            child.graphics2D.theDrawingObjs = new DrawingObjects();
            child.graphics2D.theDrawingObjs.Add(pa);
            child.graphics2D.mIsLayout = false;
            // Fits the view to the bounding box of the chosen layers before rendering to a bitmap.
            child.graphics2D.theDevice.SetView(pa.GetBox(), true);
            System.Drawing.Bitmap bt = child.graphics2D.CreateBitmap();

            // The thumbnail has the bitmap's own size, so the rendered bitmap can be disposed
            // right after.
            pictureBox1.Image = bt.GetThumbnailImage(bt.Width, bt.Height, null, IntPtr.Zero);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            bt.Dispose();
        }

        protected override bool EndOK()
        {
            PartialObjects pa = (PartialObjects)treeLayers.Tag;
            // This runs before the loop below writes the Locked boxes back, so it compares the
            // first layer's old Locked state with the first node's box: it is true when that layer
            // has a negative type, was locked and is now unchecked.
            mbRebuild = (pa[0].TypeNum < 0) && pa[0].Locked && !treeLayers.Nodes[0].Nodes[0].Cells[2].Checked;

            if (mLayers.Count != 0)
            {
                foreach (LayerObjects la in mLayers)
                {
                    // Keeps miLayer on the same layer, so with miLayer 3, removing the layer at
                    // index 1 leaves it at 2.
                    if (pa.IndexOf(la) < pa.miLayer) { pa.miLayer--; }
                    pa.Remove(la);
                }
            }

            foreach (Node nd in treeLayers.Nodes[0].Nodes)
            {
                if (nd.Tag == null)
                {
                    if (nd.Text.Length != 0)
                    {
                        pa.Add(new LayerObjects(nd.Text, 0, nd.Cells[1].Checked, nd.Cells[2].Checked));
                        // Each added layer becomes the active one, so with several new layers the
                        // last one added wins.
                        pa.miLayer = pa.Count - 1;
                    }
                }
                else
                {
                    LayerObjects lay = nd.Tag as LayerObjects;
                    lay.Name = nd.Text;
                    lay.Visible = nd.Cells[1].Checked;
                    lay.Locked = nd.Cells[2].Checked;
                }
            }

            return base.EndOK();
        }

        private void treeLayers_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.Delete) && (treeLayers.SelectedNode != null))
            {
                // Takes the layer from the node's Tag, so a node renamed in this session still
                // resolves to its layer.
                LayerObjects lay = treeLayers.SelectedNode.Tag as LayerObjects;

                // A new, unsaved node is simply dropped, because there is no layer to queue for
                // removal.
                if (lay is null)
                {
                    treeLayers.Nodes[0].Nodes.Remove(treeLayers.SelectedNode);
                }
                else if (lay == mCurrent)
                {
                    System.Windows.Forms.MessageBox.Show(this, mStrMan.FindStringByKey("Msg-Layer-Active"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
                else if (lay.TypeNum == 0)
                {
                    // Only type 0 layers reach this point: a non-empty layer must be visible
                    // before it can be deleted, an empty layer is removed without asking, and a
                    // non-empty visible one needs a Yes.
                    if (!lay.Visible && lay.Count != 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, mStrMan.FindStringByKey("Msg-Layer-Invisible"), "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        if ((lay.Count == 0) || (System.Windows.Forms.MessageBox.Show(this, mStrMan.FindStringByKey("Msg-Layer-Contain"), "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes))
                        {
                            treeLayers.Nodes[0].Nodes.Remove(treeLayers.SelectedNode);
                            mLayers.Add(lay);
                        }
                    }
                }
            }
        }

        private void treeLayers_AfterCellEdit(object sender, CellEditEventArgs e)
        {
            // Strips '@', '#' and spaces from both ends only, so " #Roads@ " becomes "Roads"; an
            // empty result or a name already in the tree cancels the edit and keeps the old text.
            string nm = e.NewText.Trim(new char[] { '@', '#', ' ' });
            if ((nm.Length == 0) || (treeLayers.FindNodeByText(nm, treeLayers.Nodes[0], true) != null))
            {
                e.Cancel = true;
            }
            else { e.NewText = nm; }
        }
    }
}
