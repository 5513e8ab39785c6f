/*
 * Lets the user regroup sections by drag and drop, then writes the new grouping back to the
 * parent's NcTree. The constructor reads two levels of IDs into blue group nodes and red child
 * nodes under the designer's root. The drag handlers refuse or undo drops, so that red nodes stay
 * under blue nodes and no parent gets two children with the same text. btnOk_Click then moves each
 * red node's ID logically under its blue node's ID and refreshes the views. NcTree calls such as
 * NODE_GetName, NODE_GetParentID and NODE_SetName act on the current node, so each is preceded by
 * NODE_SetAsCurrent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;

using BeaverRes;
using Beaver.Forms;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using MCppLink;

namespace Beaver.Forms
{
	public partial class SortFloorConstruction : Office2007Form
	{
		MCppLink.NCTreeStructW mRefTree;
		ChildViewBase mchild;
		protected MDIParent mMdiParent;
		private StringManager mStrMan;
		List<KeyValuePair<string, int>> mList = new List<KeyValuePair<string, int>>();

		public SortFloorConstruction(MDIParent parent)
		{
			try
			{
				InitializeComponent();
				mStrMan = new StringManager();
				mMdiParent = parent;
				// Each early return leaves only the root node in the tree; an exception does the
				// same, since it is swallowed below.
				if (mMdiParent == null) return;
				this.mRefTree = mMdiParent.NcTree;
				if (mRefTree == null) return;
				mRefTree.NODE_SetAsCurrent(0);
				mchild = (ChildViewBase)mMdiParent.ActiveChild;
				if (null == mchild)
				{
					return;
				}
				int nodeID = mRefTree.NODE_GetCurrentID();
				ViewNodeDetails nodedetail = new ViewNodeDetails(Beaver.Forms.Generell.eTreeSection.Project, nodeID);
				Node nParentProject = advTProject.Nodes[0];
				// IDs with code 80001 under the starting node become blue nodes; IDs with code
				// 80002 under each of those become their red children.
				longArrayW StoreysArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(nodeID, 80001, 80001);
				longArrayW BuildingSectionArray;
				Node nBuildingSection = null;
				Node nStoryNode = null;
				for (int i = 0; i != StoreysArray.Count; i++)
				{
					mRefTree.NODE_SetAsCurrent(StoreysArray.ItemVal(i));
					nodedetail = new ViewNodeDetails(Beaver.Forms.Generell.eTreeSection.Storey, StoreysArray.ItemVal(i));
					nBuildingSection = new Node();
					nBuildingSection.Text = mRefTree.NODE_GetName();
					nBuildingSection.Tag = nodedetail;
					nBuildingSection.Style = new DevComponents.DotNetBar.ElementStyle();
					nBuildingSection.Style.TextColor = Color.Blue;
					nParentProject.Nodes.Add(nBuildingSection);
					BuildingSectionArray = mMdiParent.NcTree.BOUGH_GetTreeIDArray(StoreysArray.ItemVal(i), 80002, 80002);
					for (int j = 0; j != BuildingSectionArray.Count; j++)
					{
						mRefTree.NODE_SetAsCurrent(BuildingSectionArray.ItemVal(j));
						List<ViewNodeDetails> nodeDetailsUp = new List<ViewNodeDetails>();
						// nodedetail is reassigned just below, so the first list entry is the blue
						// node's details only for the first red child; after that it is the
						// previous red child's details.
						nodeDetailsUp.Add(nodedetail);
						nodedetail = new ViewNodeDetails(Beaver.Forms.Generell.eTreeSection.BuildSection, BuildingSectionArray.ItemVal(j));
						nodeDetailsUp.Add(nodedetail);

						nStoryNode = new Node();
						nStoryNode.Text = mRefTree.NODE_GetName();
						nStoryNode.Tag = nodeDetailsUp;
						nStoryNode.Style = new DevComponents.DotNetBar.ElementStyle();
						nStoryNode.Style.TextColor = Color.Red;

						nBuildingSection.Nodes.Add(nStoryNode);
						mList.Add(new KeyValuePair<string, int>(nBuildingSection.Text, BuildingSectionArray.ItemVal(j)));
					}
				}
				advTProject.ExpandAll();
			}
			catch (Exception)
			{
			}
		}

		private void advTProject_AfterNodeDragDrop(object sender, TreeDragDropEventArgs e)
		{
			try
			{
				// AdvTree has already moved the node when this runs, so every refused case puts it
				// back by adding it to OldParentNode.
				if (e.NewParentNode == e.OldParentNode) return;

				// Refuses untagged nodes, blue nodes, and drops straight onto the root.
				if (e.Node.Tag == null || e.Node.Style.TextColor == Color.Blue || e.NewParentNode.Parent == null)
				{
					e.OldParentNode.Nodes.Add(e.Node);
					return;
				}
				else if (e.NewParentNode.Tag != null && e.NewParentNode.Style.TextColor == Color.Red)
				{
					int count = 0;
					for (int i = 0; i < e.NewParentNode.Parent.Nodes.Count; i++)
					{
						if (e.NewParentNode.Parent.Nodes[i].Text == e.Node.Text)
						{
							count++;
						}
					}
					if (count == 0)
					{
						e.NewParentNode.Parent.Nodes.Add(e.Node);
					}
					else
					{
						e.OldParentNode.Nodes.Add(e.Node);
						MessageBox.Show(mStrMan.GetString("CanNotMove"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					int count = 0;
					for (int i = 0; i < e.NewParentNode.Nodes.Count; i++)
					{
						if (e.NewParentNode.Nodes[i].Text == e.Node.Text)
						{
							count++;
						}
					}
					// The dragged node is already among these children, so one match is itself.
					// Moving "S1" into a blue node that already holds "S1" gives 2, and the move
					// is undone.
					if (count != 1)
					{
						e.OldParentNode.Nodes.Add(e.Node);
						MessageBox.Show(mStrMan.GetString("CanNotMove"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}
			}
			catch (Exception ex) 
			{
				Globals.AddError(ex);
            }
        }

		private void SetMovement(MDIParent MDI, VecXYZ moveVec, int MoveID)
		{
			// Builds a pure translation by moveVec and applies it to the branch MoveID.
			MCppLink.Matrix43W m = Matrix43.ConvertToMatrix43W(Matrix43.Translation(moveVec.X, moveVec.Y, moveVec.Z), 1.0);
			MDI.NcTree.BOUGH_TranslationCoordinates(MoveID, m);

		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < advTProject.Nodes[0].Nodes.Count; i++)
			{
				Node nBuildingSection = advTProject.Nodes[0].Nodes[i];
				ViewNodeDetails nodedetail = (ViewNodeDetails)nBuildingSection.Tag;
				mMdiParent.NcTree.NODE_SetAsCurrent(nodedetail.mNodeID);
				int NewParentID = mMdiParent.NcTree.NODE_GetParentID();//移动前选择的storey
				// If the parent is not of code 80009, the first 80009 client under
				// NODE_GetParentID(NewParentID, 1) becomes the target, if one exists.
				if (mMdiParent.NcTree.NODE_GetMachineNumber() != 80009)
				{
					longArrayW DocumentIDs = mMdiParent.NcTree.NODE_GetClientIDs(mMdiParent.NcTree.NODE_GetParentID(NewParentID, 1), 80009, 80009);
					if (DocumentIDs.Count != 0)
					{
						NewParentID = DocumentIDs.ItemVal(0);
					}
				}
				if (mMdiParent.NcTree.NODE_SetAsCurrent(NewParentID))
				{

					// The blue node is moved only if its target could be made current.
					mMdiParent.NcTree.BOUGH_MoveLogical(NewParentID, nodedetail.mNodeID, true);
					mMdiParent.RefreshStoreyAndBuildingsections(0);
					mMdiParent.view.RefreshSolidModel(true);
				}


				int BuildSectionID = 0;

				for (int j = 0; j < nBuildingSection.Nodes.Count; j++)
				{
					// Entry 1 holds the red node's own ID, which is moved under the blue node's
					// ID.
					List<ViewNodeDetails> nodedetails = nBuildingSection.Nodes[j].Tag as List<ViewNodeDetails>;
					_ = nodedetails[0];
					nodedetail = (ViewNodeDetails)nBuildingSection.Tag;
					BuildSectionID = nodedetail.mNodeID;
					if (mMdiParent.NcTree.NODE_SetAsCurrent(BuildSectionID))
					{
						// The blue node is renamed to its displayed text unless that text is
						// empty.
						if (nBuildingSection.Text.Length > 0) mMdiParent.NcTree.NODE_SetName(nBuildingSection.Text);
						mMdiParent.NcTree.BOUGH_MoveLogical(BuildSectionID, nodedetails[1].mNodeID, true);
						mMdiParent.RefreshStoreyAndBuildingsections(0);
						mMdiParent.view.RefreshSolidModel(true);
					}
				}
			}
			if (mMdiParent != null && mMdiParent.ActiveChild != null) ((ChildViewBase)mMdiParent.ActiveChild).RefreshStoreyColl();
			this.Close();
		}

		private void advTProject_BeforeNodeDragStart(object sender, AdvTreeNodeCancelEventArgs e)
		{
			// The root and any only child cannot be dragged, so a blue node never loses its last
			// red node.
			if (e.Node.Parent == null || e.Node.Parent.Nodes.Count == 1)
			{
				e.Action = eTreeAction.Mouse;
				e.Cancel = true;
             
            }
        }

        /// <summary>
        /// Pairs a tree-section kind with an NcTree node ID. Blue nodes hold one as their tag; red
        /// nodes hold a list of two.
        /// </summary>
        private struct ViewNodeDetails
        {
            public Generell.eTreeSection mSection;
            public int mNodeID;

            public ViewNodeDetails(Generell.eTreeSection section, int nodeID)
            {
                this.mSection = section;
                this.mNodeID = nodeID;
            }
            
        }
    }
}
