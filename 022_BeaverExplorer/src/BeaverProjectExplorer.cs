/*
 * Shows an NC tree structure in a tabbed explorer, with a component tree, a joints tree and an
 * undo list. SetProject builds the root and its first level of clients, keeps the tree in mNcTree,
 * and gives each client a "helpNode" placeholder so it shows an expand sign. Expanding a node then
 * fills in its children from mNcTree and removes the placeholder. The joints tab works the same
 * way: its "Verbindungen" root is filled on expand and rebuilt on collapse. The NC tree is read
 * through a current-node cursor, so calls that move the cursor must happen in the order the code
 * uses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using MCppLink;


namespace BeaverExplorer
{
	/// <summary>
	/// Projektexplorer zum Darstellen von Teilefolgen.
	/// </summary>
	public class BeaverProjectExplorer : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.TabControl tabControlProject;
		private System.Windows.Forms.TabPage tabPageComponents;
		private System.Windows.Forms.TabPage tabPageJoints;
		private System.Windows.Forms.TabPage tabPageMaterial;
		private System.Windows.Forms.TabPage tabPageUndo;
		/// <summary>
		/// Client nodes in this tree carry their integer id in Tag; FindTreeNode and
		/// CreateClientNodes cast it back to int.
		/// </summary>
		private System.Windows.Forms.TreeView treeViewPartial;
		private System.Windows.Forms.TreeView treeViewUndos;
		private System.Windows.Forms.TreeView treeViewJoints;
		private System.Windows.Forms.TreeView treeMaterials;

		/// <summary>
		/// Captured in the constructor after InitializeComponent, so TreeViewSetForColor can
		/// restore the control's starting ForeColor.
		/// </summary>
		private Color mForColor;
		private bool mWithParameter;
		private bool mWithMovements;
		private bool mWithAttributs;
		private bool mWithSolids;
		private bool mWithMachineNumber;
		/// <summary>
		/// These three flags start true and the other flags start false, so by default client nodes
		/// show layer, wall layer and joint id only.
		/// </summary>
		private bool mWithJoints = true;
		private bool mWithWallLayer = true;
		private bool mWithLayer = true;

		private TreeNode mUndoParent;
		/// <summary>
		/// Set by SetProject and read by the expand handlers, so lazy expansion depends on
		/// SetProject having run first.
		/// </summary>
		private NCTreeStructW mNcTree;
		private System.ComponentModel.Container components;


		public BeaverProjectExplorer() 
		{
			InitializeComponent();
			mForColor = ForeColor;
		}

		/// <summary>
		/// The with* flags are only read while nodes are built; changing one does not alter nodes
		/// already shown until SetProject runs again.
		/// </summary>
		public bool withParameter
		{
			get 
			{
				return (mWithParameter);
			}
			set 
			{
				mWithParameter = value;
			}	// withParameter
		}	

		
		public bool withMovements
		{
			get 
			{
				return (mWithMovements);
			}
			set 
			{
				mWithMovements = value;
			}	// withMovements
		}	

		
		public bool withAttributs
		{
			get 
			{
				return (mWithAttributs);
			}
			set 
			{
				mWithAttributs = value;
			}	// withAttributs
		}	
		

		public bool withSolids
		{
			get 
			{
				return (mWithSolids);
			}
			set 
			{
				mWithSolids = value;
			}	// withSolids
		}	
		

		public bool withMachineNumber
		{
			get 
			{
				return (mWithMachineNumber);
			}
			set 
			{
				mWithMachineNumber = value;
			}	// withMachineNumber
		}	
		

		/// <summary>
		/// Maps to mWithLayer, which gates the "Layer=" child line.
		/// </summary>
		public bool withLayerNumber
		{
			get 
			{
				return (mWithLayer);
			}
			set 
			{
				mWithLayer = value;
			}	// withLayerNumber
		}	
		

		public bool withJoints
		{
			get 
			{
				return (mWithJoints);
			}
			set 
			{
				mWithJoints = value;
			}	// withJoints
		}	


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BeaverProjectExplorer));
			this.labelCaption = new System.Windows.Forms.Label();
			this.tabPageComponents = new System.Windows.Forms.TabPage();
			this.treeViewPartial = new System.Windows.Forms.TreeView();
			this.tabPageJoints = new System.Windows.Forms.TabPage();
			this.treeViewJoints = new System.Windows.Forms.TreeView();
			this.tabPageMaterial = new System.Windows.Forms.TabPage();
			this.treeMaterials = new System.Windows.Forms.TreeView();
			this.tabPageUndo = new System.Windows.Forms.TabPage();
			this.treeViewUndos = new System.Windows.Forms.TreeView();
			this.tabControlProject = new System.Windows.Forms.TabControl();
			this.tabPageComponents.SuspendLayout();
			this.tabPageJoints.SuspendLayout();
			this.tabPageMaterial.SuspendLayout();
			this.tabPageUndo.SuspendLayout();
			this.tabControlProject.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCaption
			// 
			this.labelCaption.AccessibleDescription = resources.GetString("labelCaption.AccessibleDescription");
			this.labelCaption.AccessibleName = resources.GetString("labelCaption.AccessibleName");
			this.labelCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelCaption.Anchor")));
			this.labelCaption.AutoSize = ((bool)(resources.GetObject("labelCaption.AutoSize")));
			this.labelCaption.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelCaption.Dock")));
			this.labelCaption.Enabled = ((bool)(resources.GetObject("labelCaption.Enabled")));
			this.labelCaption.Font = ((System.Drawing.Font)(resources.GetObject("labelCaption.Font")));
			this.labelCaption.Image = ((System.Drawing.Image)(resources.GetObject("labelCaption.Image")));
			this.labelCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCaption.ImageAlign")));
			this.labelCaption.ImageIndex = ((int)(resources.GetObject("labelCaption.ImageIndex")));
			this.labelCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelCaption.ImeMode")));
			this.labelCaption.Location = ((System.Drawing.Point)(resources.GetObject("labelCaption.Location")));
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelCaption.RightToLeft")));
			this.labelCaption.Size = ((System.Drawing.Size)(resources.GetObject("labelCaption.Size")));
			this.labelCaption.TabIndex = ((int)(resources.GetObject("labelCaption.TabIndex")));
			this.labelCaption.Text = resources.GetString("labelCaption.Text");
			this.labelCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelCaption.TextAlign")));
			this.labelCaption.Visible = ((bool)(resources.GetObject("labelCaption.Visible")));
			// 
			// tabPageComponents
			// 
			this.tabPageComponents.AccessibleDescription = resources.GetString("tabPageComponents.AccessibleDescription");
			this.tabPageComponents.AccessibleName = resources.GetString("tabPageComponents.AccessibleName");
			this.tabPageComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageComponents.Anchor")));
			this.tabPageComponents.AutoScroll = ((bool)(resources.GetObject("tabPageComponents.AutoScroll")));
			this.tabPageComponents.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageComponents.AutoScrollMargin")));
			this.tabPageComponents.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageComponents.AutoScrollMinSize")));
			this.tabPageComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageComponents.BackgroundImage")));
			this.tabPageComponents.Controls.Add(this.treeViewPartial);
			this.tabPageComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageComponents.Dock")));
			this.tabPageComponents.Enabled = ((bool)(resources.GetObject("tabPageComponents.Enabled")));
			this.tabPageComponents.Font = ((System.Drawing.Font)(resources.GetObject("tabPageComponents.Font")));
			this.tabPageComponents.ImageIndex = ((int)(resources.GetObject("tabPageComponents.ImageIndex")));
			this.tabPageComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageComponents.ImeMode")));
			this.tabPageComponents.Location = ((System.Drawing.Point)(resources.GetObject("tabPageComponents.Location")));
			this.tabPageComponents.Name = "tabPageComponents";
			this.tabPageComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageComponents.RightToLeft")));
			this.tabPageComponents.Size = ((System.Drawing.Size)(resources.GetObject("tabPageComponents.Size")));
			this.tabPageComponents.TabIndex = ((int)(resources.GetObject("tabPageComponents.TabIndex")));
			this.tabPageComponents.Text = resources.GetString("tabPageComponents.Text");
			this.tabPageComponents.ToolTipText = resources.GetString("tabPageComponents.ToolTipText");
			this.tabPageComponents.Visible = ((bool)(resources.GetObject("tabPageComponents.Visible")));
			// 
			// treeViewPartial
			// 
			this.treeViewPartial.AccessibleDescription = resources.GetString("treeViewPartial.AccessibleDescription");
			this.treeViewPartial.AccessibleName = resources.GetString("treeViewPartial.AccessibleName");
			this.treeViewPartial.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeViewPartial.Anchor")));
			this.treeViewPartial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeViewPartial.BackgroundImage")));
			this.treeViewPartial.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeViewPartial.Dock")));
			this.treeViewPartial.Enabled = ((bool)(resources.GetObject("treeViewPartial.Enabled")));
			this.treeViewPartial.Font = ((System.Drawing.Font)(resources.GetObject("treeViewPartial.Font")));
			this.treeViewPartial.ImageIndex = ((int)(resources.GetObject("treeViewPartial.ImageIndex")));
			this.treeViewPartial.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeViewPartial.ImeMode")));
			this.treeViewPartial.Indent = ((int)(resources.GetObject("treeViewPartial.Indent")));
			this.treeViewPartial.ItemHeight = ((int)(resources.GetObject("treeViewPartial.ItemHeight")));
			this.treeViewPartial.Location = ((System.Drawing.Point)(resources.GetObject("treeViewPartial.Location")));
			this.treeViewPartial.Name = "treeViewPartial";
			this.treeViewPartial.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeViewPartial.RightToLeft")));
			this.treeViewPartial.SelectedImageIndex = ((int)(resources.GetObject("treeViewPartial.SelectedImageIndex")));
			this.treeViewPartial.Size = ((System.Drawing.Size)(resources.GetObject("treeViewPartial.Size")));
			this.treeViewPartial.TabIndex = ((int)(resources.GetObject("treeViewPartial.TabIndex")));
			this.treeViewPartial.Text = resources.GetString("treeViewPartial.Text");
			this.treeViewPartial.Visible = ((bool)(resources.GetObject("treeViewPartial.Visible")));
			this.treeViewPartial.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewPartial_BeforeExpand);
			// 
			// tabPageJoints
			// 
			this.tabPageJoints.AccessibleDescription = resources.GetString("tabPageJoints.AccessibleDescription");
			this.tabPageJoints.AccessibleName = resources.GetString("tabPageJoints.AccessibleName");
			this.tabPageJoints.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageJoints.Anchor")));
			this.tabPageJoints.AutoScroll = ((bool)(resources.GetObject("tabPageJoints.AutoScroll")));
			this.tabPageJoints.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageJoints.AutoScrollMargin")));
			this.tabPageJoints.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageJoints.AutoScrollMinSize")));
			this.tabPageJoints.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageJoints.BackgroundImage")));
			this.tabPageJoints.Controls.Add(this.treeViewJoints);
			this.tabPageJoints.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageJoints.Dock")));
			this.tabPageJoints.DockPadding.Bottom = 2;
			this.tabPageJoints.Enabled = ((bool)(resources.GetObject("tabPageJoints.Enabled")));
			this.tabPageJoints.Font = ((System.Drawing.Font)(resources.GetObject("tabPageJoints.Font")));
			this.tabPageJoints.ImageIndex = ((int)(resources.GetObject("tabPageJoints.ImageIndex")));
			this.tabPageJoints.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageJoints.ImeMode")));
			this.tabPageJoints.Location = ((System.Drawing.Point)(resources.GetObject("tabPageJoints.Location")));
			this.tabPageJoints.Name = "tabPageJoints";
			this.tabPageJoints.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageJoints.RightToLeft")));
			this.tabPageJoints.Size = ((System.Drawing.Size)(resources.GetObject("tabPageJoints.Size")));
			this.tabPageJoints.TabIndex = ((int)(resources.GetObject("tabPageJoints.TabIndex")));
			this.tabPageJoints.Text = resources.GetString("tabPageJoints.Text");
			this.tabPageJoints.ToolTipText = resources.GetString("tabPageJoints.ToolTipText");
			this.tabPageJoints.Visible = ((bool)(resources.GetObject("tabPageJoints.Visible")));
			// 
			// treeViewJoints
			// 
			this.treeViewJoints.AccessibleDescription = resources.GetString("treeViewJoints.AccessibleDescription");
			this.treeViewJoints.AccessibleName = resources.GetString("treeViewJoints.AccessibleName");
			this.treeViewJoints.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeViewJoints.Anchor")));
			this.treeViewJoints.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeViewJoints.BackgroundImage")));
			this.treeViewJoints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewJoints.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeViewJoints.Dock")));
			this.treeViewJoints.Enabled = ((bool)(resources.GetObject("treeViewJoints.Enabled")));
			this.treeViewJoints.Font = ((System.Drawing.Font)(resources.GetObject("treeViewJoints.Font")));
			this.treeViewJoints.ImageIndex = ((int)(resources.GetObject("treeViewJoints.ImageIndex")));
			this.treeViewJoints.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeViewJoints.ImeMode")));
			this.treeViewJoints.Indent = ((int)(resources.GetObject("treeViewJoints.Indent")));
			this.treeViewJoints.ItemHeight = ((int)(resources.GetObject("treeViewJoints.ItemHeight")));
			this.treeViewJoints.Location = ((System.Drawing.Point)(resources.GetObject("treeViewJoints.Location")));
			this.treeViewJoints.Name = "treeViewJoints";
			this.treeViewJoints.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeViewJoints.RightToLeft")));
			this.treeViewJoints.SelectedImageIndex = ((int)(resources.GetObject("treeViewJoints.SelectedImageIndex")));
			this.treeViewJoints.Size = ((System.Drawing.Size)(resources.GetObject("treeViewJoints.Size")));
			this.treeViewJoints.TabIndex = ((int)(resources.GetObject("treeViewJoints.TabIndex")));
			this.treeViewJoints.Text = resources.GetString("treeViewJoints.Text");
			this.treeViewJoints.Visible = ((bool)(resources.GetObject("treeViewJoints.Visible")));
			this.treeViewJoints.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewJoints_BeforeCollapse);
			this.treeViewJoints.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewJoints_BeforeExpand);
			// 
			// tabPageMaterial
			// 
			this.tabPageMaterial.AccessibleDescription = resources.GetString("tabPageMaterial.AccessibleDescription");
			this.tabPageMaterial.AccessibleName = resources.GetString("tabPageMaterial.AccessibleName");
			this.tabPageMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageMaterial.Anchor")));
			this.tabPageMaterial.AutoScroll = ((bool)(resources.GetObject("tabPageMaterial.AutoScroll")));
			this.tabPageMaterial.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageMaterial.AutoScrollMargin")));
			this.tabPageMaterial.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageMaterial.AutoScrollMinSize")));
			this.tabPageMaterial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageMaterial.BackgroundImage")));
			this.tabPageMaterial.Controls.Add(this.treeMaterials);
			this.tabPageMaterial.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageMaterial.Dock")));
			this.tabPageMaterial.Enabled = ((bool)(resources.GetObject("tabPageMaterial.Enabled")));
			this.tabPageMaterial.Font = ((System.Drawing.Font)(resources.GetObject("tabPageMaterial.Font")));
			this.tabPageMaterial.ImageIndex = ((int)(resources.GetObject("tabPageMaterial.ImageIndex")));
			this.tabPageMaterial.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageMaterial.ImeMode")));
			this.tabPageMaterial.Location = ((System.Drawing.Point)(resources.GetObject("tabPageMaterial.Location")));
			this.tabPageMaterial.Name = "tabPageMaterial";
			this.tabPageMaterial.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageMaterial.RightToLeft")));
			this.tabPageMaterial.Size = ((System.Drawing.Size)(resources.GetObject("tabPageMaterial.Size")));
			this.tabPageMaterial.TabIndex = ((int)(resources.GetObject("tabPageMaterial.TabIndex")));
			this.tabPageMaterial.Text = resources.GetString("tabPageMaterial.Text");
			this.tabPageMaterial.ToolTipText = resources.GetString("tabPageMaterial.ToolTipText");
			this.tabPageMaterial.Visible = ((bool)(resources.GetObject("tabPageMaterial.Visible")));
			// 
			// treeMaterials
			// 
			this.treeMaterials.AccessibleDescription = resources.GetString("treeMaterials.AccessibleDescription");
			this.treeMaterials.AccessibleName = resources.GetString("treeMaterials.AccessibleName");
			this.treeMaterials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeMaterials.Anchor")));
			this.treeMaterials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeMaterials.BackgroundImage")));
			this.treeMaterials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeMaterials.Dock")));
			this.treeMaterials.Enabled = ((bool)(resources.GetObject("treeMaterials.Enabled")));
			this.treeMaterials.Font = ((System.Drawing.Font)(resources.GetObject("treeMaterials.Font")));
			this.treeMaterials.ImageIndex = ((int)(resources.GetObject("treeMaterials.ImageIndex")));
			this.treeMaterials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeMaterials.ImeMode")));
			this.treeMaterials.Indent = ((int)(resources.GetObject("treeMaterials.Indent")));
			this.treeMaterials.ItemHeight = ((int)(resources.GetObject("treeMaterials.ItemHeight")));
			this.treeMaterials.Location = ((System.Drawing.Point)(resources.GetObject("treeMaterials.Location")));
			this.treeMaterials.Name = "treeMaterials";
			this.treeMaterials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeMaterials.RightToLeft")));
			this.treeMaterials.SelectedImageIndex = ((int)(resources.GetObject("treeMaterials.SelectedImageIndex")));
			this.treeMaterials.Size = ((System.Drawing.Size)(resources.GetObject("treeMaterials.Size")));
			this.treeMaterials.TabIndex = ((int)(resources.GetObject("treeMaterials.TabIndex")));
			this.treeMaterials.Text = resources.GetString("treeMaterials.Text");
			this.treeMaterials.Visible = ((bool)(resources.GetObject("treeMaterials.Visible")));
			// 
			// tabPageUndo
			// 
			this.tabPageUndo.AccessibleDescription = resources.GetString("tabPageUndo.AccessibleDescription");
			this.tabPageUndo.AccessibleName = resources.GetString("tabPageUndo.AccessibleName");
			this.tabPageUndo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageUndo.Anchor")));
			this.tabPageUndo.AutoScroll = ((bool)(resources.GetObject("tabPageUndo.AutoScroll")));
			this.tabPageUndo.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageUndo.AutoScrollMargin")));
			this.tabPageUndo.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageUndo.AutoScrollMinSize")));
			this.tabPageUndo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageUndo.BackgroundImage")));
			this.tabPageUndo.Controls.Add(this.treeViewUndos);
			this.tabPageUndo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageUndo.Dock")));
			this.tabPageUndo.Enabled = ((bool)(resources.GetObject("tabPageUndo.Enabled")));
			this.tabPageUndo.Font = ((System.Drawing.Font)(resources.GetObject("tabPageUndo.Font")));
			this.tabPageUndo.ImageIndex = ((int)(resources.GetObject("tabPageUndo.ImageIndex")));
			this.tabPageUndo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageUndo.ImeMode")));
			this.tabPageUndo.Location = ((System.Drawing.Point)(resources.GetObject("tabPageUndo.Location")));
			this.tabPageUndo.Name = "tabPageUndo";
			this.tabPageUndo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageUndo.RightToLeft")));
			this.tabPageUndo.Size = ((System.Drawing.Size)(resources.GetObject("tabPageUndo.Size")));
			this.tabPageUndo.TabIndex = ((int)(resources.GetObject("tabPageUndo.TabIndex")));
			this.tabPageUndo.Text = resources.GetString("tabPageUndo.Text");
			this.tabPageUndo.ToolTipText = resources.GetString("tabPageUndo.ToolTipText");
			this.tabPageUndo.Visible = ((bool)(resources.GetObject("tabPageUndo.Visible")));
			// 
			// treeViewUndos
			// 
			this.treeViewUndos.AccessibleDescription = resources.GetString("treeViewUndos.AccessibleDescription");
			this.treeViewUndos.AccessibleName = resources.GetString("treeViewUndos.AccessibleName");
			this.treeViewUndos.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeViewUndos.Anchor")));
			this.treeViewUndos.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeViewUndos.BackgroundImage")));
			this.treeViewUndos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewUndos.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeViewUndos.Dock")));
			this.treeViewUndos.Enabled = ((bool)(resources.GetObject("treeViewUndos.Enabled")));
			this.treeViewUndos.Font = ((System.Drawing.Font)(resources.GetObject("treeViewUndos.Font")));
			this.treeViewUndos.ImageIndex = ((int)(resources.GetObject("treeViewUndos.ImageIndex")));
			this.treeViewUndos.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeViewUndos.ImeMode")));
			this.treeViewUndos.Indent = ((int)(resources.GetObject("treeViewUndos.Indent")));
			this.treeViewUndos.ItemHeight = ((int)(resources.GetObject("treeViewUndos.ItemHeight")));
			this.treeViewUndos.Location = ((System.Drawing.Point)(resources.GetObject("treeViewUndos.Location")));
			this.treeViewUndos.Name = "treeViewUndos";
			this.treeViewUndos.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeViewUndos.RightToLeft")));
			this.treeViewUndos.SelectedImageIndex = ((int)(resources.GetObject("treeViewUndos.SelectedImageIndex")));
			this.treeViewUndos.Size = ((System.Drawing.Size)(resources.GetObject("treeViewUndos.Size")));
			this.treeViewUndos.TabIndex = ((int)(resources.GetObject("treeViewUndos.TabIndex")));
			this.treeViewUndos.Text = resources.GetString("treeViewUndos.Text");
			this.treeViewUndos.Visible = ((bool)(resources.GetObject("treeViewUndos.Visible")));
			this.treeViewUndos.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewUndos_BeforeExpand);
			// 
			// tabControlProject
			// 
			this.tabControlProject.AccessibleDescription = resources.GetString("tabControlProject.AccessibleDescription");
			this.tabControlProject.AccessibleName = resources.GetString("tabControlProject.AccessibleName");
			this.tabControlProject.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControlProject.Alignment")));
			this.tabControlProject.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControlProject.Anchor")));
			this.tabControlProject.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControlProject.Appearance")));
			this.tabControlProject.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControlProject.BackgroundImage")));
			this.tabControlProject.Controls.Add(this.tabPageComponents);
			this.tabControlProject.Controls.Add(this.tabPageJoints);
			this.tabControlProject.Controls.Add(this.tabPageMaterial);
			this.tabControlProject.Controls.Add(this.tabPageUndo);
			this.tabControlProject.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControlProject.Dock")));
			this.tabControlProject.Enabled = ((bool)(resources.GetObject("tabControlProject.Enabled")));
			this.tabControlProject.Font = ((System.Drawing.Font)(resources.GetObject("tabControlProject.Font")));
			this.tabControlProject.HotTrack = true;
			this.tabControlProject.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControlProject.ImeMode")));
			this.tabControlProject.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControlProject.ItemSize")));
			this.tabControlProject.Location = ((System.Drawing.Point)(resources.GetObject("tabControlProject.Location")));
			this.tabControlProject.Multiline = true;
			this.tabControlProject.Name = "tabControlProject";
			this.tabControlProject.Padding = ((System.Drawing.Point)(resources.GetObject("tabControlProject.Padding")));
			this.tabControlProject.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControlProject.RightToLeft")));
			this.tabControlProject.SelectedIndex = 0;
			this.tabControlProject.ShowToolTips = ((bool)(resources.GetObject("tabControlProject.ShowToolTips")));
			this.tabControlProject.Size = ((System.Drawing.Size)(resources.GetObject("tabControlProject.Size")));
			this.tabControlProject.TabIndex = ((int)(resources.GetObject("tabControlProject.TabIndex")));
			this.tabControlProject.Text = resources.GetString("tabControlProject.Text");
			this.tabControlProject.Visible = ((bool)(resources.GetObject("tabControlProject.Visible")));
			// 
			// BeaverProjectExplorer
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.tabControlProject);
			this.DockPadding.All = 1;
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "BeaverProjectExplorer";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.tabPageComponents.ResumeLayout(false);
			this.tabPageJoints.ResumeLayout(false);
			this.tabPageMaterial.ResumeLayout(false);
			this.tabPageUndo.ResumeLayout(false);
			this.tabControlProject.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion


		/// <summary>
		///  erzeuge die Teilefolge in der TreeView
		/// </summary>
		/// <param name="ncTree">ncTree struktur</param>		
		public bool SetProject(NCTreeStructW ncTree)
		{
			// Only the component tree is cleared here; the joints tree is cleared later, and only
			// when the new tree has joints.
			treeViewPartial.Nodes.Clear();
			CreatePartialComponentsToView(treeViewPartial.Nodes, ncTree);
			mNcTree = ncTree;
			// Always returns true, even when the build adds nothing because ncTree is null or node
			// 0 cannot be selected.
			return(true);

		}  // SetProject


		/// <summary>
		/// Makes client clientItem current and adds a node named "name ID=id" under rootNode,
		/// followed by detail children chosen by the flags. For example, name Wall with id 12 gives
		/// "Wall ID=12". A negative id adds nothing and returns null.
		/// </summary>
		private TreeNode CreateCurrentClient(NCTreeStructW ncTree, int clientItem, TreeNode rootNode)
		{
			int id = ncTree.NODE_ClientSetAsCurrent(clientItem);
			if (id < 0)
				return(null);
		
			TreeNode clientNode = new TreeNode(ncTree.NODE_GetName() + " ID=" + id.ToString());
			clientNode.Tag = id;
			rootNode.Nodes.Add(clientNode);
			// Machine, layer and wall-layer numbers are shown whenever they are >= 0, so a value
			// of 0 is listed.
			if (mWithMachineNumber == true)
			{
				int nummer = ncTree.NODE_GetMachineNumber();
				if (nummer >= 0)
				{
					clientNode.Nodes.Add(new TreeNode("Machine=" + nummer.ToString()));
				}
			}  		
			if (mWithLayer)
			{
				int nummer = ncTree.NODE_GetLayerNumber();
				if (nummer >= 0)
				{
					clientNode.Nodes.Add(new TreeNode("Layer=" + nummer.ToString()));
				}
			}  		
			if (mWithWallLayer == true)
			{
				int nummer = ncTree.NODE_GetWallLayerNumber();
				if (nummer >= 0)
				{
					clientNode.Nodes.Add(new TreeNode("WallLayer=" + nummer.ToString()));
				}
			}

			if(mWithJoints == true)
			{
				// The joint id is shown only when it is > 0, unlike the numbers above.
				int nummer = ncTree.NODE_GetJointID();
				if (nummer > 0)
				{
					clientNode.Nodes.Add(new TreeNode("JointID=" + nummer.ToString()));
				}
			} 
			

			if (mWithParameter)
			{
				int	paraCnt = ncTree.NODE_ParameterCnt();
				if (paraCnt > 0)
				{
					TreeNode paraNode = new TreeNode("Parameter");
					clientNode.Nodes.Add(paraNode);
					for (int i=0; i<paraCnt; i++)
					{
						ParameterW paras = ncTree.NODE_ParameterGet(i);
						// For example, cName "L", cVal "a+1" and dVal 5 give "L=(a+1)=5".
						string text = paras.cName + "=(" + paras.cVal + ")=" + paras.dVal;
						paraNode.Nodes.Add(new TreeNode(text));
					}  // for i
				} // if paraCnt > 0
			} // if mWithPara
	
			if (mWithMovements)
			{
				int	movCnt = ncTree.NODE_MovementGetCnt();
				if (movCnt > 0)
				{
					TreeNode movNode = new TreeNode("Transformationen");
					clientNode.Nodes.Add(movNode);
					for (int mo=0; mo<movCnt; mo++)
					{
						MovementW moves = ncTree.NODE_MovementGet(mo);
						// lTyp 1, 2 and 3 each add three lines, for X, Y and Z, with the labels
						// shown; any other type adds no lines, although the group node stays.
						int movTyp = moves.lTyp;
						if(movTyp==1)
						{
							movNode.Nodes.Add(new TreeNode("Versch X:(" + moves.cValX + ")=" + moves.dValX));
							movNode.Nodes.Add(new TreeNode("Versch Y:(" + moves.cValY + ")=" + moves.dValY));
							movNode.Nodes.Add(new TreeNode("Versch Z:(" + moves.cValZ + ")=" + moves.dValZ));
						}
						else if (movTyp==2)
						{
							movNode.Nodes.Add(new TreeNode("Dreh X:(" + moves.cValX + ")=" + moves.dValX));
							movNode.Nodes.Add(new TreeNode("Dreh Y:(" + moves.cValY + ")=" + moves.dValY));
							movNode.Nodes.Add(new TreeNode("Dreh Z:(" + moves.cValZ + ")=" + moves.dValZ));
						}
						else if (movTyp==3)
						{
							movNode.Nodes.Add(new TreeNode("Spiegel X:(" + moves.cValX + ")=" + moves.dValX));
							movNode.Nodes.Add(new TreeNode("Spiegel Y:(" + moves.cValY + ")=" + moves.dValY));
							movNode.Nodes.Add(new TreeNode("Spiegel Z:(" + moves.cValZ + ")=" + moves.dValZ));
						}	
						  
					} // for mo
				} // if movCnt > 0
			} // if mWithMovements

			if (mWithAttributs)
			{
				int attribCnt = ncTree.NODE_AttribCnt();
				if (attribCnt > 0)
				{
					TreeNode attribNode = new TreeNode("Attribute");
					clientNode.Nodes.Add(attribNode);
					for (int i=0; i<attribCnt; i++)
					{
						AttributeW attribs = ncTree.NODE_AttribGet(i);
						// Shown as name=value followed by the bForCompare flag, for example
						// "Color=red,True".
						string text = attribs.cName + "=" + attribs.cVal + "," + attribs.bForCompare.ToString();
						attribNode.Nodes.Add(new TreeNode(text));
					}  // for i
				} // if attribCnt > 0
			} // if mWithAttributs

		
			if (mWithSolids)
			{
				// Each solid becomes a direct child of the client node named "name ID=id". Its
				// parameter and movement groups are read by solid index i and are gated by the
				// same flags as the client's own groups.
				int	solidCnt = ncTree.NODE_SolidGetCnt();
				if (solidCnt > 0)
				{
					for (int i=0; i<solidCnt; i++)
					{
						String solidName = ncTree.NODE_SolidGetName(i) ;
						string val = " ID=";
						int solidItem = ncTree.NODE_SolidGetID(i);
						TreeNode solidNode = new TreeNode(solidName + val + solidItem.ToString());
						clientNode.Nodes.Add(solidNode);
						// insert Parameter
						if (mWithParameter)
						{
							int	paraCnt = ncTree.NODE_SolidParameterGetCnt(i);
							if (paraCnt > 0)
							{
								TreeNode paraNode = new TreeNode("Parameter");
								solidNode.Nodes.Add(paraNode);
								for (int si=0; si<paraCnt; si++)
								{
									ParameterW paras = ncTree.NODE_SolidParameterGet(i, si);
									string text = paras.cName + "=(" + paras.cVal + ")=" + paras.dVal;
									paraNode.Nodes.Add(new TreeNode(text));
								}  // for si
							} // if paraCnt > 0
						} // if mWithPara
				
						if (mWithMovements)
						{
							int	movCnt = ncTree.NODE_SolidMovementGetCnt(i);
							if (movCnt > 0)
							{
								TreeNode movNode = new TreeNode("Transformationen");
								solidNode.Nodes.Add(movNode);
								for (int mo=0; mo<movCnt; mo++)
								{
									MovementW moves = ncTree.NODE_SolidMovementGet(i, mo);
									int movTyp = moves.lTyp;
									if(movTyp==1)
									{
										movNode.Nodes.Add(new TreeNode("Versch X:(" + moves.cValX + ")=" + moves.dValX));
										movNode.Nodes.Add(new TreeNode("Versch Y:(" + moves.cValY + ")=" + moves.dValY));
										movNode.Nodes.Add(new TreeNode("Versch Z:(" + moves.cValZ + ")=" + moves.dValZ));
									}
									else if (movTyp==2)
									{
										movNode.Nodes.Add(new TreeNode("Drehen X:(" + moves.cValX + ")=" + moves.dValX));
										movNode.Nodes.Add(new TreeNode("Drehen Y:(" + moves.cValY + ")=" + moves.dValY));
										movNode.Nodes.Add(new TreeNode("Drehen Z:(" + moves.cValZ + ")=" + moves.dValZ));
									}
									else if (movTyp==3)
									{
										movNode.Nodes.Add(new TreeNode("Spiegel X:(" + moves.cValX + ")=" + moves.dValX));
										movNode.Nodes.Add(new TreeNode("Spiegel Y:(" + moves.cValY + ")=" + moves.dValY));
										movNode.Nodes.Add(new TreeNode("Spiegel Z:(" + moves.cValZ + ")=" + moves.dValZ));
									}	
							  
								} // for mo
							} // if movCnt > 0
						} // if mWithMovements
					} // for i
				} // if solidCnt > 0
			} // if mWithSolids
			return(clientNode);
		} // CreateCurrentClient
	

		/// <summary>
		/// Adds a node for each client of the tree's current node. When rekursiv is true, it
		/// descends wherever NODE_ClientSetCurrentAsParent returns &gt; 0; otherwise each client
		/// gets a "helpNode" placeholder for lazy expansion. A null tree adds nothing.
		/// </summary>
		private void CreateClientsFromTree(bool rekursiv, NCTreeStructW ncTree, TreeNode rootNode)
		{
			if (ncTree == null)
				return;
			int	clientCnt = ncTree.NODE_ClientGetCnt();
			TreeNode clientNode;
		
			for (int i = 0; i<clientCnt; i++)
			{
				// hole die aktuelle Node
				clientNode = CreateCurrentClient(ncTree, i, rootNode);
				if (clientNode != null)
				{
					if (rekursiv == true)
					{
						// gehe tiefer in den Baum, falls rekursiven Abstieg wünschenswert ist
						if (ncTree.NODE_ClientSetCurrentAsParent() > 0)
						{
							// eine Node tiefer
							CreateClientsFromTree(rekursiv, ncTree, clientNode);
						}
					}
					else
					{
						// in diesem Fall erzeuge den Ersten Clienten, der einen Baum anzeigt
						TreeNode x = new TreeNode("helpNode");
						// muß tempory gelöscht werden!!!!!!
						clientNode.Nodes.Add(x);
					}
				} // if clientNode	
			} // for i
			// Every call, including recursive ones, ends here, so each descent made in the loop is
			// matched by one NODE_ClientParentAsCurrent call when that call returns.
			ncTree.NODE_ClientParentAsCurrent();
		} // CreateClientsFromTree


		/// <summary>
		/// erzeuge den Baum zur Anzeige
		/// </summary>		
		private void CreatePartialComponentsToView(TreeNodeCollection theTreeViewNodes, NCTreeStructW ncTree)
		{
			if (ncTree == null)
				return;
			// Node 0 is the root. If it cannot be selected, the view stays empty after
			// SetProject's Clear.
			if (ncTree.NODE_SetAsCurrent(0) == false) 
				return;
			TreeNode partialNode = new TreeNode(ncTree.NODE_GetName());
			theTreeViewNodes.Add(partialNode);
			CreateClientsFromTree(false, ncTree, partialNode);

			// The joints tab gets only a "Verbindungen" root with a placeholder, filled by
			// CreateJointNodes on expand. With zero joints, the joints tree keeps its previous
			// content.
			if(mWithJoints == true)
			{
				if (ncTree.JOINT_GetCnt() > 0)
				{
					treeViewJoints.Nodes.Clear();
					TreeNode jointsNode = new TreeNode("Verbindungen");
					treeViewJoints.Nodes.Add(jointsNode);
					TreeNode x = new TreeNode("helpNode");
					// muß tempory gelöscht werden!!!!!!
					jointsNode.Nodes.Add(x);
				}
			}
		} // CreatePartialComponentsToView


		public void UndoListClear()
		{
			treeViewUndos.Nodes.Clear();
		}  // UndoListClear


		/// <summary>
		/// suche ob die Node noch im Baum ist
		/// </summary>
		private TreeNode FindTreeNode(TreeNodeCollection nodes, int ID)
		{
			// Searches depth-first, checking a node before its children, and returns the first
			// node whose Tag equals ID. Nodes without a Tag, such as detail lines and
			// placeholders, are skipped as matches, but their children are still searched.
			foreach (TreeNode node in nodes)
			{
				if (node.Tag != null)
				{
					int tag = (int)node.Tag;
					if (tag == ID)
					{
						return(node);
					}
				}		
				TreeNode findedNode = this.FindTreeNode(node.Nodes, ID);
				if (findedNode != null)
					return(findedNode);
			}  // foreach
			return (null);
		}  // FindTreeNode


		/// <summary>
		/// setzt die Farben im der TreeView zurück
		/// </summary>
		private void TreeViewSetForColor(TreeNodeCollection nodes)
		{
			// Only visible nodes are recoloured, but the recursion still visits every child.
			foreach (TreeNode node in nodes)
			{
				if (node.IsVisible)
				{
					node.ForeColor = mForColor;
				}		
				TreeViewSetForColor(node.Nodes);
			}  // foreach
		} // TreeViewSetForColor


		public bool ShowTreeComponent(int componentID)
		{
			return(true);
		} // ShowTreeComponent


		/// <summary>
		/// erzeuge innerhalb des TreeUndo ein Knoten und um diesen die Parent Node für eine Undo Liste
		/// </summary>
		public void UndoListCreateNode(string name)
		{
			// Each call adds a new top-level node and replaces mUndoParent with it.
			mUndoParent = new TreeNode(name);
			treeViewUndos.Nodes.Add(mUndoParent);

		} // UndoListCreateNode


		public void UndoListAdd(NCTreeStructW tree)
		{
			int undoCnt = treeViewUndos.Nodes.Count;
			if (undoCnt < 1)
				return;
			TreeNode rootNode = null;
			// When the loop ends, rootNode is Nodes[undoCnt - 1], the most recently added undo
			// root. The clients of the tree's current node go there, non-recursively and with
			// placeholders.
			for (int i=0; i<undoCnt; i++)
			{
				rootNode = treeViewUndos.Nodes[i];
			}
			CreateClientsFromTree(false,tree,rootNode);
		} // UndoListAdd

		private void treeViewPartial_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node == null)
				return;
			// Expanding an untagged node, such as the root or a Parameter group, changes nothing
			// because CreateClientNodes returns at once.
			CreateClientNodes(e.Node);
		}

		private void treeViewUndos_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
		}


		private void treeViewJoints_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node == null)
				return;
			// Only the root triggers a build; joint nodes are created with real children and no
			// placeholder.
			if (e.Node.Text == "Verbindungen")
			{ 
				CreateJointNodes(e.Node);
			}
		} // treeViewJoints_BeforeExpand

		private void treeViewJoints_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (e.Node == null)
				return;
			// Rebuilding the root with a new placeholder makes the next expand regenerate it from
			// mNcTree. Without this, CreateJointNodes would append a second copy, because it does
			// not check for existing nodes.
			if (e.Node.Text == "Verbindungen")
			{
				treeViewJoints.Nodes.Clear();
				TreeNode jointsNode = new TreeNode("Verbindungen");
				treeViewJoints.Nodes.Add(jointsNode);
				TreeNode x = new TreeNode("helpNode");
				// muß tempory gelöscht werden!!!!!!
				jointsNode.Nodes.Add(x);
			}
			int jointsCnt = treeViewJoints.Nodes.Count;
			string text = treeViewJoints.Nodes[0].FirstNode.Text;
		} // treeViewJoints_BeforeCollapse
		

		/// <summary>
		/// erzeuge die Client Knoten nach Tiefe: unendlich
		/// </summary>
		private void CreateClientNodes(TreeNode parentNode)
		{
			// Root and detail nodes have no Tag and get no lazy children.
			if (parentNode.Tag == null) 
				return;
			int tag = (int)parentNode.Tag;
			// Node 0 is selected before the tagged node, the same root step that
			// CreatePartialComponentsToView starts with. If the tag cannot be selected, nothing is
			// added and the placeholder stays.
			mNcTree.NODE_SetAsCurrent(0);
			if (mNcTree.NODE_SetAsCurrent(tag))
			{
				int clientCnt = mNcTree.NODE_ClientGetCnt();
				for (int i=0; i<clientCnt; i++)
				{
					int clientId = mNcTree.NODE_ClientSetAsCurrent(i);
					// Ids <= 0 are skipped here, while CreateCurrentClient rejects only negative
					// ids.
					if (clientId <= 0)
						continue;
					// Nodes built earlier stay in place, so a client whose id already appears
					// under parentNode is not added again. For example, a second expand of the
					// same node adds nothing.
					if ( FindTreeNode(parentNode.Nodes, clientId) == null)
					{
						TreeNode clientNode = CreateCurrentClient(mNcTree, i, parentNode);
						if (clientNode != null)
						{
							// muß tempory gelöscht werden!!!!!!
							clientNode.Nodes.Add(new TreeNode("helpNode"));
						}
					}
				}
				// The placeholder is removed only after the real children exist. It never blocks
				// the FindTreeNode check, because it has no Tag.
				RemoveAttribNode(parentNode);
			}
		} // CreateClientNodes
	

		/// <summary>
		/// erzeuge die Nodes für die Joints
		/// </summary>
		/// <param name="jointsNode"></param>
		private void CreateJointNodes(TreeNode jointsNode)
		{
			// For each joint that can be made current, adds "name id= X machine= Y" with one child
			// per referenced node, "name id= N". Referenced ids that cannot be selected are left
			// out. This moves the node cursor as well as the joint cursor.
			if(mWithJoints == true)
			{
				int jointCount = mNcTree.JOINT_GetCnt();
				if (jointCount < 1)
				{
					return;
				}
			
				for(int i=0; i<jointCount; i++)
				{
					if (mNcTree.JOINT_SetItemAsCurrent(i))
					{
						TreeNode jointNode = new TreeNode(mNcTree.JOINT_GetName() + " id= " + mNcTree.JOINT_GetID().ToString() + " machine= " + mNcTree.JOINT_GetMachineNumber().ToString());
						jointsNode.Nodes.Add(jointNode);
						// erzeuge die Nodes der Joints
						int jointNodesCnt = mNcTree.JOINT_GetCntNodes();
						for (int jo=0; jo<jointNodesCnt; jo++)
						{
							int partialId = mNcTree.JOINT_GetNodeID(jo);
							if(mNcTree.NODE_SetAsCurrent(partialId))
							{
								TreeNode partialNode = new TreeNode(mNcTree.NODE_GetName()	+ " id= " + partialId.ToString());
								jointNode.Nodes.Add(partialNode);
							}					
						}
						// Runs once per joint: the first call removes the placeholder and later
						// calls find none. If no joint can be made current, the placeholder stays.
						RemoveAttribNode(jointsNode);
					} // if JointSetItemAsCurrent
				}	// for i
			}// if joints
		}	// CreateJointNodes

		
		private void CreateMaterialsNodes()
		{
		}

		/// <summary>
		/// entferne die Hilfsknoten 
		/// </summary>
		/// <param name="parentNode"></param>
		private void RemoveAttribNode(TreeNode parentNode)
		{
			// Walks backwards so that RemoveAt does not shift children not yet checked. For
			// example, with [A, helpNode, B] it checks index 2, removes index 1, then checks index
			// 0. Any child whose text is exactly "helpNode" is removed.
			int cntNodes = parentNode.Nodes.Count;
			while(cntNodes > 0)
			{
				string text = parentNode.Nodes[--cntNodes].Text;
				if (text == "helpNode")
				{
					parentNode.Nodes.RemoveAt(cntNodes);
				}
			} // while
		} // RemoveAttribNode


	}   // class BeaverProjectExplorer
}   // namespace
