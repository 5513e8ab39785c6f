/*
 * Mirrors an NCTreeStructW tree into a docked WinForms TreeView and can later highlight one of its
 * entries by ID. ShowNcTree clears the view and walks the native tree through its cursor-style
 * API, where a node is made current, made parent, and then returned from. Each client becomes one
 * TreeNode tagged with its integer ID. The with… flags decide which detail subnodes are added, and
 * they are read only while building, so set them before calling ShowNcTree. ShowTreeComponent then
 * searches the built nodes by Tag, restores the saved text color and marks the match red.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MCppLink;

namespace BeaverNcTreeView
{
	/// <summary>
	/// Zusammenfassung fï¿½r NcTreeView.
	/// </summary>
	public class NcTreeViewCrtl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView treeView;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Captured once in the constructor and used by TreeViewSetForColor to undo highlighting;
        /// later changes to ForeColor do not update it.
        /// </summary>
        Color mForColor;
        private System.Windows.Forms.ImageList imageListCuts;
		/// <summary>
		/// These flags are read only by CreateFromTree and CreateCurrentClient, so a change affects
		/// only the next ShowNcTree; joints and layer start enabled.
		/// </summary>
		private bool mWithParameter = false;
		private bool mWithMovements = false;
		private bool mWithAttributs = false;
		private bool mWithSolids = false;
		private bool mWithJoints = true;
		private bool mWithMachineNumber = false;
		private bool mWithLayer = true;
		private bool mWithRoot = false;

		public NcTreeViewCrtl()
		{
			InitializeComponent();
			// Read after InitializeComponent, so it holds the control's foreground color at that
			// point.
			this.mForColor = this.ForeColor;
		}

        /// <summary>
        /// The setter only replaces the field; the TreeView added to Controls stays, and later
        /// building and searching use whichever instance is assigned.
        /// </summary>
        public TreeView GetTreeView
        {
            get
            {
                return this.treeView;
            }
            set
            {
				this.treeView = value;
            }
        }
		public bool withParameter
		{
			get
			{
				return this.mWithParameter;
			}
			set
			{
				this.mWithParameter = value;
			}
		}
		public bool withMovements
		{
			get
			{
				return this.mWithMovements;
			}
			set
			{
				this.mWithMovements = value;
			}
		}
		public bool withAttributs
		{
			get
			{
				return this.mWithAttributs;
			}
			set
			{
				this.mWithAttributs = value;
			}
		}
		public bool withSolids
		{
			get
			{
				return this.mWithSolids;
			}
			set
			{
				this.mWithSolids = value;
			}
		}
		public bool withMachineNumber
		{
			get
			{
				return this.mWithMachineNumber;
			}
			set
			{
				this.mWithMachineNumber = value;
			}
		}
		public bool withLayerNumber
		{
			get
			{
				return this.mWithLayer;
			}
			set
			{
				this.mWithLayer = value;
			}
		}
		public bool withJoints
		{
			get
			{
				return this.mWithJoints;
			}
			set
			{
				this.mWithJoints = value;
			}
		}
		/// <summary>
		/// When true, node 0 itself becomes the top entry; when false, its first client does.
		/// </summary>
		public bool withRootNode
		{
			get
			{
				return this.mWithRoot;
			}
			set
			{
				this.mWithRoot = value;
			}
		}
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode fï¿½r die Designerunterstï¿½tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor verï¿½ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NcTreeViewCrtl));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageListCuts = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.ImageIndex = 1;
            this.treeView.ImageList = this.imageListCuts;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(150, 150);
            this.treeView.TabIndex = 0;
            // 
            // imageListCuts
            // 
            this.imageListCuts.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListCuts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCuts.ImageStream")));
            this.imageListCuts.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // NcTreeViewCrtl
            // 
            this.Controls.Add(this.treeView);
            this.Name = "NcTreeViewCrtl";
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Rebuilds the whole view; any previous nodes and highlighting are discarded.
		/// </summary>
		public void ShowNcTree(NCTreeStructW ncTree)
		{
			CreateFromTree(ncTree);
		}
		private void CreateFromTree(NCTreeStructW ncTree)
		{
			TreeNode treeNode;

			this.treeView.Nodes.Clear();

			// Every walk starts from node 0 as the current node.
			ncTree.NODE_SetAsCurrent(0);
			if (this.mWithRoot)
			{
				Console.WriteLine("Name: " + ncTree.NODE_GetName());
				treeNode = new TreeNode(ncTree.NODE_GetName());
				this.treeView.Nodes.Add(treeNode);
				CreateClientsFromTree(ncTree, treeNode);
			}
			else
			{
				// With the root hidden, only client 0 of node 0 becomes the single top entry, so
				// its siblings from client 1 on are not shown.
				ncTree.NODE_ClientSetAsCurrent(0);
				treeNode = new TreeNode(ncTree.NODE_GetName() ); 
				this.treeView.Nodes.Add(treeNode);
				// Makes that client the parent so CreateClientsFromTree enumerates its own
				// clients.
				ncTree.NODE_ClientSetCurrentAsParent();
				CreateClientsFromTree(ncTree, treeNode);
			}
		}

		/// <summary>
		/// Precondition: the node whose clients are listed must be the current parent in ncTree; on
		/// return the cursor has moved back up one level.
		/// </summary>
		private void CreateClientsFromTree(NCTreeStructW ncTree, TreeNode rootNode)
		{
			TreeNode curTreeNode;
			// The count is read once, before descending changes the current parent.
			int numClients = ncTree.NODE_ClientGetCnt();
			int i;

            for (i = 0; i < numClients; i++)
            {
                // The client's detail nodes are added here, before the recursion adds its child
                // clients, so details come first under each entry.
                curTreeNode = CreateCurrentClient(ncTree, i, rootNode);
                ncTree.NODE_ClientSetCurrentAsParent();
                CreateClientsFromTree(ncTree, curTreeNode);
            }
			// man muss zurï¿½ck zum parent 
            ncTree.NODE_ClientParentAsCurrent();

		}

		/// <summary>
		/// Adds the client at index clientItem under rootNode and returns the new node. It also
		/// leaves that client as the current node, which CreateClientsFromTree relies on.
		/// </summary>
		private TreeNode CreateCurrentClient(NCTreeStructW ncTree,
			int clientItem, TreeNode rootNode)
		{
			int ID;
			int number;
			int lLayerNr;
			ID = ncTree.NODE_ClientSetAsCurrent(clientItem);
			TreeNode subNode = new TreeNode(ncTree.NODE_GetName() + " ID=" + ID.ToString() );
			// The boxed int ID is what FindTreeNode compares against; detail and group nodes keep
			// a null Tag.
			subNode.Tag = ID;
			rootNode.Nodes.Add(subNode);
			if( this.mWithMachineNumber)
			{
				number =ncTree.NODE_GetMachineNumber();
				// Negative machine numbers are treated as absent and produce no subnode.
				if( number >=0)
				{
					subNode.Nodes.Add( new TreeNode("Machine=" + number.ToString()));
				}
            }

			if( this.mWithLayer)
			{
				lLayerNr =ncTree.NODE_GetWallLayerNumber();
				if( lLayerNr >=0)
				{
					subNode.Nodes.Add( new TreeNode("Layer=" + lLayerNr.ToString()));
				}
            }
			if (this.mWithParameter)
			{
				TreeNode parameterNode;
				int cnt = ncTree.NODE_ParameterCnt();
				// A "Parameter" group node is created only when at least one parameter exists.
				if (cnt > 0)
				{
					parameterNode = new TreeNode("Parameter");
					subNode.Nodes.Add(parameterNode);
					for (int i = 0; i < cnt; i++)
					{
						ParameterW param = ncTree.NODE_ParameterGet(i);
						// Example: name "L", text value "a+b" and numeric value 3 give
						// "L=(a+b)=3".
						string parameterstr = param.cName + "=(" + param.cVal + ")="+ param.dVal.ToString();
						parameterNode.Nodes.Add(new TreeNode(parameterstr));
					}
				}
			}
			if (this.mWithMovements)
			{
				int cnt = ncTree.NODE_MovementGetCnt();
				if (cnt > 0)
				{
					TreeNode movementNode = new TreeNode("Transformationen");
					subNode.Nodes.Add(movementNode);
					for (int i = 0; i < cnt; i++)
					{
						MovementW m = ncTree.NODE_MovementGet(i);
						// Types 1, 2 and 3 each add three X/Y/Z lines; any other type adds
						// nothing, though the group node was already added.
						switch(m.lTyp)
						{
							case 1:
								movementNode.Nodes.Add(new TreeNode( "Versch X:(" + m.cValX+ ")="+m.dValX.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Versch Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Versch Z:(" + m.cValZ+ ")="+m.dValZ.ToString() ));
								break;
							case 2:
								movementNode.Nodes.Add(new TreeNode( "Dreh X:(" + m.cValX+ ")="+m.dValX.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Dreh Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Dreh Z:(" + m.cValZ+ ")="+m.dValZ.ToString()));
								break;
							case 3: 
								movementNode.Nodes.Add(new TreeNode( "Spiegel X:(" + m.cValX+ ")="+m.dValX.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Spiegel Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
								movementNode.Nodes.Add(new TreeNode( "Spiegel Z:(" + m.cValZ+ ")="+m.dValZ.ToString() ));
								break;
							default: break;
						}
					}
				}
			}
			if (this.mWithAttributs)
			{
				int cnt = ncTree.NODE_AttribCnt();
				if (cnt > 0)
				{
					TreeNode attribNode = new TreeNode("Attribute");
					subNode.Nodes.Add(attribNode);
					for (int i = 0; i < cnt; i++)
					{
						AttributeW attr = ncTree.NODE_AttribGet(i);
						attribNode.Nodes.Add(new TreeNode(attr.cName + "=" + attr.cVal + "," + attr.bForCompare));
					}
				}
			}
			// Solids get no group node; each one hangs directly under the client, with its own
			// parameter and movement groups when those flags are also set.
			if (this.mWithSolids)
			{
				int cnt = ncTree.NODE_SolidGetCnt();
				if (cnt > 0)
				{
					for (int i = 0; i < cnt; i++)
					{
						string name = ncTree.NODE_SolidGetName(i);
						TreeNode solidNode = new TreeNode(name + " ID=" + ncTree.NODE_SolidGetID(i).ToString());
						subNode.Nodes.Add(solidNode);
						if (this.mWithParameter)
						{
							int solidparamcnt = ncTree.NODE_SolidParameterGetCnt(i);
							if (solidparamcnt > 0)
							{
								TreeNode parameterNode = new TreeNode("Parameter");
								solidNode.Nodes.Add(parameterNode);
								for (int j = 0; j < solidparamcnt; j++)
								{
									ParameterW param = ncTree.NODE_SolidParameterGet(i, j);
									string parameterstr = param.cName + "=(" + param.cVal + ")="+ param.dVal.ToString();
									parameterNode.Nodes.Add(new TreeNode(parameterstr));
								}
							}
						}
						if (this.mWithMovements)
						{
							int solidmovementcnt = ncTree.NODE_SolidMovementGetCnt(i);
							if (solidmovementcnt > 0)
							{
								TreeNode movementNode = new TreeNode("Transformationen");
								solidNode.Nodes.Add(movementNode);
								for (int j = 0; j < solidmovementcnt; j++)
								{
									MovementW m = ncTree.NODE_SolidMovementGet(i, j);
									switch(m.lTyp)
									{
										case 1:
											movementNode.Nodes.Add(new TreeNode( "Versch X:(" + m.cValX+ ")="+m.dValX.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Versch Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Versch Z:(" + m.cValZ+ ")="+m.dValZ.ToString() ));
											break;
										case 2:
											movementNode.Nodes.Add(new TreeNode( "Drehen X:(" + m.cValX+ ")="+m.dValX.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Drehen Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Drehen Z:(" + m.cValZ+ ")="+m.dValZ.ToString()));
											break;
										case 3: 
											movementNode.Nodes.Add(new TreeNode( "Spiegel X:(" + m.cValX+ ")="+m.dValX.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Spiegel Y:(" + m.cValY+ ")="+m.dValY.ToString() ));
											movementNode.Nodes.Add(new TreeNode( "Spiegel Z:(" + m.cValZ+ ")="+m.dValZ.ToString() ));
											break;
										default: break;
									}
								}
							}
						}
					}
				}
			}
			return subNode;
		}
		/// <summary>
		/// Returns true whether or not a node was found. Nothing happens on an empty view or an
		/// unknown ID.
		/// </summary>
		public bool ShowTreeComponent(int componentID)
		{
			if( 0 < this.treeView.Nodes.Count)
			{
				TreeNode tnMatch = FindTreeNode(this.treeView.Nodes, componentID);

				if (null != tnMatch)
				{
					// Resets colors before marking the match; only visible nodes that are not
					// already red are changed.
					TreeViewSetForColor(this.treeView.Nodes);
					tnMatch.EnsureVisible();
					// Checked shows a box only if CheckBoxes is enabled, which InitializeComponent
					// leaves at its default.
					tnMatch.Checked = true;
					tnMatch.ForeColor = Color.Red;
				}
			}
			return true;
		}
		/// <summary>
		/// Depth-first, pre-order search; the first node whose Tag equals ID wins, so with
		/// duplicate IDs the one nearest the top is returned.
		/// </summary>
		private TreeNode FindTreeNode(TreeNodeCollection nodes, int ID)
		{
			foreach (TreeNode tn in nodes)
			{
				// Nodes with a null Tag are skipped but their children are still searched.
				if (null != tn.Tag && (int)tn.Tag == ID) return tn;
				TreeNode t = FindTreeNode(tn.Nodes, ID); if (null != t) return t;
			}
			return null;
		}
		/// <summary>
		/// Recurses into all children regardless of visibility, though only visible nodes are
		/// recolored.
		/// </summary>
		private void TreeViewSetForColor(TreeNodeCollection nodes)
		{
			foreach (TreeNode tn in nodes)
			{
				if(tn.IsVisible && tn.ForeColor != Color.Red )
				{
					tn.ForeColor = this.mForColor;
				}
				TreeViewSetForColor(tn.Nodes);
			}
		}
	}
}
