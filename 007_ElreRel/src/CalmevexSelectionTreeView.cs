using System.Windows.Forms;

namespace ElreRel
{
	/// <summary>
	/// A derivative of the Windows TreeView control that emulates a single-depth,
	/// checkmark-only item selection interface.
	/// </summary>
	public class CalmevexSelectionTreeView : System.Windows.Forms.TreeView
	{
		private bool mbCanCollapse;
		private bool mbAfterCheck;

		/// <summary>
		/// Constructs a new instance of this class and initializes its internal
		/// state accordingly.
		/// </summary>
		public CalmevexSelectionTreeView()
		{
			InitializeComponent();
			DoConstruction();
		}

        /// <summary>
        /// Checks or clears all top-level nodes and their direct children.
        /// </summary>
        /// <param name="check">true to indicate the checkbox next to all
        /// tree nodes should be checked; otherwise false to clear all
        /// checks.</param>
		public virtual void CheckAllNodes(bool check)
		{
			try
			{
				foreach (System.Windows.Forms.TreeNode n in Nodes)
				{
					n.Checked = check;
					// Only two levels are visited; deeper descendants keep their state.
					if (n.Nodes.Count >= 1)
					{
						foreach (System.Windows.Forms.TreeNode nn in n.Nodes) 
						{
							nn.Checked = check;
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Allows getting or setting if we can allow collapsing
		/// </summary>
		public bool AllowCollapsing
		{
			get { return this.mbCanCollapse; }
			set { this.mbCanCollapse = value; }
		}

		/// <summary>
		/// called after a node collapsed.  Simply emulates the base functionality
		/// unless collapsing has been disabled.
		/// </summary>
		/// <param name="e">an instance of the TreeViewEventArgs delegate specifying information about the node that's been collapsed</param>
		protected override void OnAfterCollapse(System.Windows.Forms.TreeViewEventArgs e)
		{
			// With collapsing disabled, every collapse is undone by expanding the whole tree
			// again.
			if (this.mbCanCollapse)
			{
				base.OnAfterCollapse (e);
			}
			else
			{
				ExpandAll();
			}
		}

		/// <summary>
		/// Disallows unwanted user actions commonly seen in other tree implementations.
		/// </summary>
		private void DoConstruction()
		{
			try
			{	
				this.mbCanCollapse = false;
				// Plus/minus glyphs and lines are hidden so the tree reads as a flat checkbox
				// list.
				ShowPlusMinus = ShowRootLines = ShowLines = false;
				CheckBoxes = true;
			}
			catch { }
		}

        /// <summary>
		/// if child checked, check parent
		/// if child unchecked and no other child checked, unchecked parent for consistency
		/// </summary>
        private void CheckSiblings(System.Windows.Forms.TreeNode parentNode)
        {
			
        try
        {
            // Only top-level parents are handled, matching the single-depth layout; a null or
            // nested parent is ignored.
            if ((parentNode == null) || !(parentNode.Parent == null))
            {
                return;
            }
            bool CheckIt = false;
            System.Windows.Forms.TreeNode uncheckedNode = null;
            foreach (System.Windows.Forms.TreeNode currNode in parentNode.Nodes)
            {

                if (currNode.Checked)
                {
                    CheckIt = true;
                    if (currNode.Parent.Checked)
                    {
                        break;
                    }
                    // A checked child checks its parent; the loop stops at the first checked child
                    // either way.
                    currNode.Parent.Checked = currNode.Checked;
                    break;
                }
                // Keeps the last child seen while none is checked, so a parent with no checked
                // child is cleared below.
                if (!CheckIt)
                {
                    uncheckedNode = currNode;
                }
            }
			
            if (!(CheckIt) && !(uncheckedNode == null))
            {
                CheckChangeParent(uncheckedNode);
            }
            return;
        }
        catch 
        {
            return;
        }
			
        }

		/// <summary>
		/// if passed node unchecked and parent checked, uncheck parent
		/// </summary>
		private void CheckChangeParent(System.Windows.Forms.TreeNode n)
		{
			try
			{	
				// Clears the parent only when the passed child is unchecked and the parent is
				// checked.
				if (n.Parent != null && !n.Checked && n.Parent.Checked)
					n.Parent.Checked = n.Checked;
			}
			catch { }
		}

		/// <summary>
		/// if node with child check status changes, change children
		/// </summary>
		private void CheckChangeChilds(System.Windows.Forms.TreeNode n)
		{
			try
			{	
				int i = 0;
				foreach (System.Windows.Forms.TreeNode nn in n.Nodes) 
				{
					i++;
					nn.Checked = n.Checked;
				}
			}
			catch { }
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CalmevexSelectionTreeView
			// 
			this.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CalmevexSelectionTreeView_NodeMouseClick);
			this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CalmevexSelectionTreeView_AfterCheck);
			this.ResumeLayout(false);
		}

		private void CalmevexSelectionTreeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			try
			{
				// A box click raises AfterCheck before NodeMouseClick, which sets mbAfterCheck, so
				// the click is not toggled a second time; a click on the label raises no
				// AfterCheck and toggles here.
				if (!this.mbAfterCheck)
				{
					e.Node.Checked = !e.Node.Checked;
				}
				// Cleared on every click so the next label click toggles again.
				this.mbAfterCheck = false;
			}
			catch {}
		}

		private void CalmevexSelectionTreeView_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if (e.Node == null) return;
                CheckAll(e.Node);
                // Set only after the cascade so the NodeMouseClick that follows a box click does
                // not undo it.
                this.mbAfterCheck = true;	
			}
			catch {}
		}

        private void CheckAll(System.Windows.Forms.TreeNode n)
        {
            // Both handlers are detached while children or the parent are set, so those changes
            // raise no further cascades or toggles; the finally block always reattaches them.
            this.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.CalmevexSelectionTreeView_AfterCheck);
            this.NodeMouseClick -= new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CalmevexSelectionTreeView_NodeMouseClick);
            try
            {
                // A top-level node pushes its state to its children; a child instead updates its
                // parent.
                if (n.Parent == null)
                {
                    CheckChangeChilds(n);
                }
                else if (n.Parent != null)
                {
                    CheckSiblings(n.Parent);
                }
                return;
            }
            catch 
            {
                return;
            }
            finally
            {
                this.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CalmevexSelectionTreeView_AfterCheck);
                this.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CalmevexSelectionTreeView_NodeMouseClick);
            }
        }
	}
}
