/*
 * Lets the user pick which project-tree objects get view windows, and returns the chosen ids in
 * three public lists. The constructor stores the tree and the ids that already have views, and
 * SetTabs decides from mSounder queries which tabs may appear. On load each allowed AdvTree is
 * filled from mTree under a project root, and nodes whose ids already have views are unchecked.
 * While the user works, CheckSelection spreads each check change down to the subtree and up
 * through the ancestors, and HighlightSelection redraws highlight boxes for the current tab. On
 * OK, InitIdList walks the trees and fills the lists, which the caller reads after the dialog
 * closes.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static MCppLink.MNC;
using Beaver.Common;


namespace Beaver.Forms.ChildViews
{
    internal partial class AutoCreateViewsDlg : Office2007Form
    {
        /// <summary>
        /// Wall-section leaf ids collected by InitIdList when OK is clicked. The list is null until
        /// the Load handler runs.
        /// </summary>
        public List<int> mCreateIds; // IDs for which to create a docking window view
        /// <summary>
        /// Receives Single leaf ids, or CNC leaf ids when the user-selection and CNC boxes are both
        /// checked.
        /// </summary>
        public List<int> mCreateSingleIds; // IDs for which to create a docking window for single component
        /// <summary>
        /// Receives SecDraw leaf ids from the roof-section tree.
        /// </summary>
        public List<int> mCreateRoofSecIds; // IDs for which to create a docking window for RoofSecton View
        /// <summary>
        /// Project tree that keeps a current node. NODE_SetAsCurrent selects the node, and reads
        /// such as NODE_GetName or TreeCNC.GetAttibuteLong then act on it, so calls must run in
        /// that order.
        /// </summary>
        private NCTreeStructW mTree; // Access to the project tree
        /// <summary>
        /// Ids whose wall views already exist. Their leaves are unchecked on load, and if this list
        /// is null no existing-view unchecking happens for any tree.
        /// </summary>
        private List<int> mWallIds; // existing views

        private List<int> mSingleCompIds; // existing views

        /// <summary>
        /// Lets NodeClick skip its own toggle when AfterCheck has just handled the same click.
        /// </summary>
        private bool mAfterCheck; // after node check comes node click

 
        private List<int> mRoofSecIds; // existing views
        /// <summary>
        /// May be null. CreateTreeNode then falls back to a fixed root caption.
        /// </summary>
        private StringManager mStrMan;
        private MDIParent mMdiParent;
        /// <summary>
        /// These three flags are set only in SetTabs. If it returns early they all stay false, and
        /// no tree is filled or shown.
        /// </summary>
        private bool mWallTab;
        private bool mSingleViewTab;
        private bool mRoofTab;

        /// <summary>
        /// The fields must be assigned before SetTabs, which reads mMdiParent. The tab items are
        /// only touched after InitializeComponent, because that is where they are created.
        /// </summary>
        internal AutoCreateViewsDlg(NCTreeStructW tree, List<int> wallIds, List<int> singleCompIds, List<int> RoofSecIds,  MDIParent parent)
        {
            mTree = tree;
            mWallIds = wallIds;
            mSingleCompIds = singleCompIds;
            mRoofSecIds = RoofSecIds;
            mMdiParent = parent;
            mStrMan = parent.StrMan;
            SetTabs();
            InitializeComponent();
            // The CNC tab is not set here; checkBoxUser_CheckedChanged ties it to mSingleViewTab.
            tabItemWall.Visible = mWallTab;
            tabItemRoofSecView.Visible = mRoofTab;
            tabItemSingleView.Visible = mSingleViewTab;
        }

        /// <summary>
        /// Trees are built only for allowed tabs. The CNC tree is built under the single-view flag,
        /// because it has no flag of its own.
        /// </summary>
        private void AutoCreateViewsDlg_Load(object sender, EventArgs e)
        {
            if (mWallTab)
                InitTreeView(treeViewWall, eTreeSection.Wall); // fill the tree view
            if (mRoofTab)
                InitTreeView(treeViewSecView, eTreeSection.SecDraw); // fill the tree view
            if (mSingleViewTab)
            {
                InitTreeView(treeViewSingle, eTreeSection.Single); // fill the tree view
                InitTreeView(treeViewCNC, eTreeSection.CNC); 
            }
                

            // This must follow the tree filling, because the Check* methods go into Nodes[0] of
            // each tree.
            CheckTheTreeViewNodesWithExistViews(); // check the nodes with view creation that are already existing
            // New empty lists are made here; btnOK_Click only appends to them.
            mCreateIds = new List<int>(); // ids of selected steel for which to create a view
            mCreateSingleIds = new List<int>(); // ids of selected steel for which to create a view
            mCreateRoofSecIds = new List<int>();

            // The tabs stay hidden while checkBoxAuto, checked by default, is selected. In that
            // mode InitIdList takes every node and ignores check states.
            tabControlViews.Visible = false;
        }


        /// <summary>
        /// 初始化Tab：按照权限只加载某些Tab页
        /// </summary> 
        private void SetTabs()
        {
            // When this query succeeds, the method returns before any flag is set.
            if (mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.CoverArray))
                return;
            // The wall tab needs either of the two wall queries to succeed.
            mWallTab = mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.ADVWallViewArray) 
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.SCWallViewArray);
            // The single-view and roof flags use the same five queries, so the two always hold the
            // same value.
            mSingleViewTab = mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.ADVWallViewArray) 
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.SCWallViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.ADVRoofViewArray) 
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.SCScRoofViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.AsAngleRafter);
            mRoofTab = mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.ADVWallViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.SCWallViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.ADVRoofViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.SCScRoofViewArray)
                || mMdiParent.mSounder.IsSoundAvailable((short)eSoundValue.AsAngleRafter);
        }

        /// <summary>
        /// Builds a tree of project root (id 0), then one Storey node per id from the Projekt
        /// query, then one building-level node per Standort child of it. The section-specific
        /// helper adds the building node and its children. The CNC tree skips this hierarchy. The
        /// finished root goes into the control last.
        /// </summary>
        private void InitTreeView(AdvTree tree,eTreeSection treeSec)
        {
            try
            {
                // Without a tree the control is left empty.
                if (mTree == null)
                    return;
                // Get the project id with the project node as first element in the array
                longArrayW arr = mTree.BOUGH_GetTreeIDArray(0, (int)eStructType.Projekt,(int)eStructType.Projekt);

                if (arr == null || arr.Count < 1)
                    return;
                // First create the Project node and add it to the tree
                Node prjNode = CreateTreeNode(0, eTreeSection.Project);
                if (prjNode == null)
                    return;

                // The CNC tree hangs a single CNC group directly under the root, with no storey or
                // building levels.
                if(treeSec == eTreeSection.CNC)
                {
                    addCNCToTree(prjNode);
                }else
                {
                    int cnt = arr.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        int wid = arr.ItemVal(i);
                        // Get the ids of the storey child nodes
                        longArrayW carr = mTree.BOUGH_GetTreeIDArray(wid, (int)eStructType.Standort, 
                            (int)eStructType.Standort);
                        // An id without Standort children gets no storey node at all.
                        if (carr == null || carr.Count < 1)
                            continue;
                        // Create the storey node
                        Node storeynode = CreateTreeNode(wid, eTreeSection.Storey);
                        if (storeynode != null)
                        {
                            int cnt2 = carr.Count;
                            for (int j = 0; j < cnt2; j++)
                            {
                                int sid = carr.ItemVal(j);
                                // Get the node for which to create  the view node
                                Node child = null;
                               
                                if (treeSec == eTreeSection.Wall)
                                {
                                    child = addWallsToTree(sid);
                                }else if(treeSec == eTreeSection.Single)
                                {
                                    child = addSingleToTree(sid);
                                }else if(treeSec == eTreeSection.SecDraw)
                                {
                                    child = addRoofSectionToTree(sid);
                                }
                                    
                                // A helper returns null when the building has nothing of its kind.
                                // That building is then left out, but the storey node is still
                                // added, with fewer children or none.
                                if (child != null)
                                    storeynode.Nodes.Add(child); // add the child to the storey node
                            }
                            prjNode.Nodes.Add(storeynode); // add the storey node to the project node
                        }
                    }
                }
                
                // Then add the tree node to the parent's tree view
                prjNode.ExpandAll();
                // Added only after it is fully built, the root is always tree.Nodes[0], which the
                // check, collect and highlight methods all start from.
                prjNode.Expand();
                tree.Nodes.Add(prjNode);
            }
            catch (Exception ex)
            {
                // If an exception is thrown first, the root is never added and the error is only
                // logged.
                Globals.AddError(ex);
            }
        }


        /**
         * 添加墙体节点
         * @buildID 楼栋节点
        **/
        private Node addWallsToTree(int buildID)
        {
            // Returns null when the building has no walls, so no empty building node is made.
            longArrayW arr = mTree.BOUGH_GetTreeIDArray(buildID, (int)eStructType.WWall, (int)eStructType.WWall);
            if (arr == null || arr.Count < 1)
                return null;
            // Wall trees are three levels deep under the root (storey, building, wall), which is
            // the depth CheckWallWithExistView walks.
            Node buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
            if (buildNode == null)
                return null;
            int cnt = arr.Count;
            for (int i = 0; i < cnt; i++)
            {
                Node child = CreateTreeNode(arr.ItemVal(i), eTreeSection.Wall);
                if (child != null)
                    buildNode.Nodes.Add(child); // add the child node to the build node
            }
            return buildNode;
        }

        /**
         * 添加单构件节点
        **/
        private Node addSingleToTree(int buildID)
        {
            /**
             * 檩条 10019 (int)eStructType.S1RafterView
             **/
            Node buildNode = null;
            // Builds up to three untagged group nodes under one building node, each holding Single
            // leaves. The building node is created at the first non-empty query, and null is
            // returned if all three are empty.
            longArrayW scarr = mTree.BOUGH_GetTreeIDArray(buildID, 10019, 10019);
            if (scarr != null && scarr.Count > 0)
            {
                buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = scarr.Count;
                // Hand-built group nodes carry no Tag. InitIdList and GetCheckState treat a null
                // Tag as a container and descend into it.
                Node scnode = new Node();
                scnode.Text = SetString.mAngleRafter;
                scnode.CheckBoxVisible = true;
                scnode.Checked = true;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(scarr.ItemVal(i), eTreeSection.Single);
                    if (child != null)
                        scnode.Nodes.Add(child); // add the child node to the build node
                }
                buildNode.Nodes.Add(scnode);
            }

            /**
             * 天沟
             * MCppLink.OBJECT_TYPE.AS_GutterView 10020
             **/
            scarr = mTree.BOUGH_GetTreeIDArray(buildID, 10020, 10020);
            if (scarr != null && scarr.Count > 0)
            {
                // The building node is created here only if the earlier query found nothing.
                if (buildNode == null)
                    buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = scarr.Count;
                Node scnode = new Node();
                scnode.Text = SetString.mValleyRafter;
                scnode.CheckBoxVisible = true;
                scnode.Checked = true;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(scarr.ItemVal(i), eTreeSection.Single);
                    if (child != null)
                        scnode.Nodes.Add(child); // add the child node to the build node
                }
                buildNode.Nodes.Add(scnode);
            }

            /**
             * 天沟板
             * MCppLink.OBJECT_TYPE.AS_GutterBoardView 10112
             **/
            scarr = mTree.BOUGH_GetTreeIDArray(buildID, 10112, 10112);
            if (scarr != null && scarr.Count > 0)
            {
                if (buildNode == null)
                    buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = scarr.Count;
                Node scnode = new Node();
                scnode.Text = SetString.mValleyBoard;
                scnode.CheckBoxVisible = true;
                scnode.Checked = true;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(scarr.ItemVal(i), eTreeSection.Single);
                    if (child != null)
                        scnode.Nodes.Add(child); // add the child node to the build node
                }
                buildNode.Nodes.Add(scnode);
            }
            
            return buildNode;
        }


        /**
         * 屋面布置图
         **/
        private Node addRoofSectionToTree(int buildID)
        {
            // Gathers leaves from three roof-view queries into one untagged group. The group is
            // attached to the building node only if some query was non-empty; otherwise null is
            // returned and the group is discarded.
            Node buildNode = null;
            Node myBuildNode = new Node();
            // The caption comes from the string manager under the key "Roofs".
            myBuildNode.Text = mMdiParent.StrMan.FindStringByKey("Roofs");
            myBuildNode.CheckBoxVisible = true;
            myBuildNode.Checked = true;
            // 未分割屋面
            longArrayW rcarr = mTree.BOUGH_GetTreeIDArray(buildID, 
                (int)eStructType.W7RoofView, (int)eStructType.W7RoofView);
            if (rcarr != null && rcarr.Count > 0)
            {
                if (buildNode == null)
                    buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = rcarr.Count;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(rcarr.ItemVal(i), eTreeSection.SecDraw);
                    if (child != null)
                        myBuildNode.Nodes.Add(child); // add the child node to the build node
                }
            }
            // 已分割屋面
            rcarr = mTree.BOUGH_GetTreeIDArray(buildID,
                (int)eStructType.W711CuttedRoofView, (int)eStructType.W711CuttedRoofView);
            if (rcarr != null && rcarr.Count > 0)
            {
                if (buildNode == null)
                    buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = rcarr.Count;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(rcarr.ItemVal(i), eTreeSection.SecDraw);
                    if (child != null)
                        myBuildNode.Nodes.Add(child); // add the child node to the build node
                }
            }
            //超长屋面
            rcarr = mTree.BOUGH_GetTreeIDArray(buildID,
                (int)eStructType.W7RoofViewEx, (int)eStructType.W7RoofViewEx);
            if (rcarr != null && rcarr.Count > 0)
            {
                if (buildNode == null)
                    buildNode = CreateTreeNode(buildID, eTreeSection.BuidSection);
                int cnt = rcarr.Count;
                for (int i = 0; i < cnt; i++)
                {
                    Node child = CreateTreeNode(rcarr.ItemVal(i), eTreeSection.SecDraw);
                    if (child != null)
                        myBuildNode.Nodes.Add(child); // add the child node to the build node
                }
            }
            // When all three queries are empty, buildNode stays null and the caller adds nothing.
            if (buildNode != null)
            {
                buildNode.Nodes.Add(myBuildNode);
            }
            return buildNode;
        }

      


        /// <summary>
        /// 构建的CNC树
        /// </summary> 
        private void addCNCToTree(Node prjNode)
        {
            // Lists units from the root with ProdUnit and ProdCncFile as the two type arguments,
            // unlike the other queries, which pass the same type twice. It keeps one leaf per
            // distinct CNC_Pos value under a fixed "CNC" group.
            try
            {
                // Get the Single ids
                longArrayW arr = mTree.BOUGH_GetTreeIDArray(0, 
                    (int)eStructType.ProdUnit, (int)eStructType.ProdCncFile);

                if (arr == null || arr.Count < 1)
                    return;
                List<int> IDs = new List<int>();
                int cnt = arr.Count;
                Node cNCNode = new Node();
                cNCNode.Text = "CNC";
                cNCNode.CheckBoxVisible = true;
                cNCNode.Checked = true;
                for (int i = 0; i < cnt; i++)
                {
                    int unitId = arr.ItemVal(i);
                    // Makes the unit current, so that the attribute read below comes from it.
                    if (mTree.NODE_SetAsCurrent(unitId))
                    {
                        // 去除涉及CNC路径设置但实际插入的点构件
                        int cncPos = TreeCNC.GetAttibuteLong(mTree, "CNC_Pos");
                        // Only the first unit seen for each non-negative CNC_Pos gets a leaf. For
                        // units A (5), B (5) and C (-1), only A is added: B repeats 5 and C is
                        // negative.
                        if (cncPos >= 0 && !IDs.Contains(cncPos))
                        {   // 若是CNC_Pos不存在则丢弃
                            IDs.Add(cncPos);
                            Node child = CreateTreeNode(unitId, eTreeSection.CNC);
                            if (child != null)
                                cNCNode.Nodes.Add(child); // add the child node to the single node
                        }
                    }
                }
                // The group is attached even when no unit survived the filter.
                prjNode.Nodes.Add(cNCNode); // add the storey node to the project node
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Returns null when the id cannot be made current. Otherwise that id stays current, and
        /// its name is read from the tree.
        /// </summary>
        private Node CreateTreeNode(int id, eTreeSection sec)
        {
            // Create an empty node
            if (!mTree.NODE_SetAsCurrent(id))
                return null;
            // Create the node name
            string nodename="";
            if (sec == eTreeSection.Project)
            {
                if (mStrMan != null)
                    nodename = mStrMan.FindStringByKey("Projekt");
                else
                    nodename = "Project";
            }
            else
                nodename = mTree.NODE_GetName();
            Node node = new Node();
            node.Text = nodename;
            node.CheckBoxVisible = true;
            // Each node gets its own style object, so the color set below changes only that node.
            node.Style = new ElementStyle();

            // Create the user data for the node and assign it to the node's tag

            NodeDetail detail = new NodeDetail(id, sec);
            // A boxed NodeDetail is stored. The unboxing casts elsewhere require every tagged node
            // to hold this type.
            node.Tag = detail;

            // Set the node's color to indicate the color of the child ndoes to be created
            if (sec == eTreeSection.Project)
                node.Style.TextColor = System.Drawing.Color.Green;   
            else if (sec == eTreeSection.Storey)
                node.Style.TextColor = System.Drawing.Color.Red;
            else if (sec == eTreeSection.BuidSection)
                // build1、build2...
                node.Style.TextColor = System.Drawing.Color.Blue;
            

            // Every node starts checked, which matches auto mode. Nodes with existing views are
            // unchecked afterwards in Load.
            node.Checked = true;
            return node;
        }
        /// <summary>
        /// Value type kept in Node.Tag, pairing a tree id with the section that decides which
        /// output list gets it.
        /// </summary>
        private struct NodeDetail
        {
            public int id;
            public eTreeSection section;

            public NodeDetail(int id, eTreeSection sec)
            {
                this.id = id;
                this.section = sec;
            }
        }
        /// <summary>
        /// 视图节点类型
        /// </summary> 
        private enum eTreeSection
        {
            /// <summary>
            /// Used only for the root node, whose id is 0.
            /// </summary>
            Project,
            Storey,
            /// <summary>
            /// Building-level nodes, shown in blue. InitIdList descends through them instead of
            /// collecting them.
            /// </summary>
            BuidSection,
            Wall,
            Single,
            SecDraw,
            /// <summary>
            /// CNC unit leaves. InitIdList adds them to mCreateSingleIds only in user mode.
            /// </summary>
            CNC
        }

        /// <summary>
        /// For each id that already has a view, it unchecks the matching leaf in the wall, single
        /// or roof tree and lets CheckSelection update the ancestors.
        /// </summary>
        private void CheckTheTreeViewNodesWithExistViews()
        {
            try
            {
                if (mWallIds == null)
                    return;
                // first excluede all wall with existing wall views
                foreach (int id in mWallIds)
                {
                    // If the wall tree lacks such an id, nothing changes.
                    CheckWallWithExistView(id);
                }
                // then exclude all single objects with existing  views
                foreach (int id in mSingleCompIds)
                {
                    CheckSingleWithExistView(id);
                }
                foreach (int id in mRoofSecIds)
                {
                    CheckRoofsectionWithExistView(id);
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        // Clear all nodes that are already existing

        private void CheckWallWithExistView(int id)
        {
            // Go through all storeys
            foreach (Node level1node in treeViewWall.Nodes[0].Nodes)
            {
                // For each storey go through the build
                foreach (Node level2node in level1node.Nodes)
                {
                    // And for each build check all steels
                    foreach (Node level3node in level2node.Nodes)
                    {
                        // Walls sit three levels below the root. Only the first leaf with a
                        // matching id is unchecked, and the search then stops.
                        NodeDetail nd = (NodeDetail)level3node.Tag; // get the user data of the node
                        if (nd.id == id)
                        {
                            // uncheck this node
                            level3node.Checked = false;
                            // Updates the ancestors. If every wall of a building ends up
                            // unchecked, the building node is unchecked, and then its storey if no
                            // sibling building is still checked.
                            CheckSelection(level3node, treeViewWall); // ceck this node and each child and parent node
                            return;
                        }
                    }
                }
            }

        }

        // Clear all nodes that are already existing
        private void CheckSingleWithExistView(int id)
        {
            // Go through all storeys
            foreach (Node level1node in treeViewSingle.Nodes[0].Nodes)
            {
                // For each storey go through the build
                foreach (Node level2node in level1node.Nodes)
                {
                    // Single trees have an extra untagged group level under each building, so the
                    // loops go one level deeper.
                    foreach(Node rafters in level2node.Nodes)
                    {
                        // And for each build check all steels
                        foreach (Node level3node in rafters.Nodes)
                        {
                            NodeDetail nd = (NodeDetail)level3node.Tag; // get the user data of the node
                            if (nd.id == id)
                            {
                                // uncheck this node
                                level3node.Checked = false;
                                CheckSelection(level3node, treeViewSingle); // ceck this node and each child and parent node
                                return;
                            }
                        }
                    }
                    
                }
            }

        }

        // Clear all nodes that are already existing
        private void CheckRoofsectionWithExistView(int id)
        {
            // Go through all storeys
            foreach (Node level1node in treeViewSecView.Nodes[0].Nodes)
            {
                // For each storey go through the build
                foreach (Node level2node in level1node.Nodes)
                {
                    // Roof trees also have an extra level, the untagged "Roofs" group.
                    foreach (Node rafters in level2node.Nodes)
                    {
                        // And for each build check all steels
                        foreach (Node level3node in rafters.Nodes)
                        {
                            NodeDetail nd = (NodeDetail)level3node.Tag; // get the user data of the node
                            if (nd.id == id)
                            {
                                // uncheck this node
                                level3node.Checked = false;
                                CheckSelection(level3node, treeViewSecView); // ceck this node and each child and parent node
                                return;
                            }
                        }
                    }

                }
            }

        }


        /// <summary>
        /// Appends the chosen ids to the output lists, then closes; the button also carries
        /// DialogResult.OK. Trees of hidden tabs are skipped.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // first initialize the id list of selected steel ids
            if (mWallTab)
            {
                // The lists are only appended to, so one OK per Load gives each id once.
                InitIdList(treeViewWall.Nodes[0]);
            }
            if(mRoofTab)
            {
                InitIdList(treeViewSecView.Nodes[0]);
            }
            // With user selection and the CNC box both checked, the CNC tree replaces the
            // single-view tree as the source of mCreateSingleIds.
            bool isSingleCNC = checkBoxUser.Checked && chbCNC.Checked;
            if (mSingleViewTab && !isSingleCNC)
            {
                InitIdList(treeViewSingle.Nodes[0]);
            }
            
            if(mSingleViewTab&&isSingleCNC)
            {
                InitIdList(treeViewCNC.Nodes[0]);
            }
            Close();
        }


        /// <summary>
        /// A click on a node toggles its check state. A click on the checkbox itself first raises
        /// AfterCheck, which sets mAfterCheck, so this handler then only clears the flag instead of
        /// toggling twice.
        /// </summary>
        private void treeView1_NodeClick(object sender, TreeNodeMouseEventArgs e)
        {
            try
            {
                // make sure that this is not the after check call
                if(!mAfterCheck)
                    e.Node.Checked = !e.Node.Checked;
                // Cleared every time, so the next plain click toggles again.
                mAfterCheck = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Runs on every user check change, both directly and through the toggle in NodeClick.
        /// </summary>
        private void treeView1_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // This acts on the node that owns the toggled cell. Without such a node nothing is
            // propagated and the flag is not set.
            Node node = e.Cell.Parent;
            if (node == null)
                return;
           // We need to check the parent state of the child node if changed
           
            CheckSelection(node, e.Cell.TreeControl);

            // Set after propagation. CheckSelection detaches this handler, so programmatic changes
            // made while propagating do not set it.
            mAfterCheck = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recomputes the highlight boxes for the newly selected tab.
        /// </summary>
        private void tabControlViews_TabIndexChanged(object sender, TabStripTabChangedEventArgs e)
        {
            HighlightSelection();
        }



        /// <summary>
        /// User mode shows the tabs and the CNC box, ties the CNC tab to the single-view flag, and
        /// refreshes highlights. Leaving it hides them but keeps the check states.
        /// </summary>
        private void checkBoxUser_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxUser.Checked)
            { 
                tabControlViews.Visible = tabControlViews.Enabled = true;
                tabItemWall.Visible = mWallTab;
                tabItemRoofSecView.Visible = mRoofTab;
                tabItemSingleView.Visible = tabItemCNC.Visible = mSingleViewTab;
                // The handler ignores its arguments, so passing nulls is enough.
                tabControlViews_TabIndexChanged(null,null);
                chbCNC.Visible = true;
            }
                
            else
            { 
                tabControlViews.Visible = tabControlViews.Enabled = false;
                chbCNC.Visible = false;
            }
                
        }

        // Checks the status of the child nodes nodes depending on the parent node's status and vice versa
        private void CheckSelection(Node node, AdvTree treeView)
        {
            // Detaching both handlers stops the Checked assignments below from re-entering them.
            // The finally block reattaches them even after an error. Removing a newly built
            // delegate works because delegates are equal when they share target and method.
            treeView.NodeClick -= new TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            treeView.AfterCheck -= new AdvTreeCellEventHandler(this.treeView1_AfterCheck);
            try
            {
                // First copies this node's state to its whole subtree.
                CheckAllChilds(node);
                // Walks up the ancestors. A parent is unchecked when none of its direct children
                // is checked, and checked when the current node is checked. Example: unchecking W1
                // while sibling W2 stays checked leaves the building unchanged, and unchecking W2
                // as well unchecks it.
                while (true)
                {
                    Node parent = node.Parent; // get the parent node if existing 
                    if (parent == null)
                        break;
                    // We check the state of all child nodes
                    if (!IsOneChildNodeChecked(parent))
                        // but uncheck the parent
                        parent.Checked = false;
                    else if (node.Checked)
                        // if checked check the parent
                        parent.Checked = true;
                    // Continues the walk one level up.
                    node = parent;
                }
                // Highlights are refreshed once, after the whole tree has been updated.
                HighlightSelection();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
            finally
            {
                treeView.AfterCheck += new AdvTreeCellEventHandler(this.treeView1_AfterCheck);
                treeView.NodeClick += new TreeNodeMouseEventHandler(this.treeView1_NodeClick);
            }
        }


        // Checks all child nodes of a node
        private void CheckAllChilds(Node node)
        {
            // Recursive, so every descendant gets the given node's state.
            if (node.Nodes != null)
            {
                foreach (Node child in node.Nodes)
                {
                    child.Checked = node.Checked;
                    CheckAllChilds(child);
                }
            }
        }

        // Checks if there is one check child node
        private bool IsOneChildNodeChecked(Node parent)
        {
            // Looks only at direct children and returns on the first checked one.
            if (parent == null)
                return false;
            foreach (Node child in parent.Nodes)
            {
                if (child.Checked)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// In user mode only checked nodes are visited, so an unchecked group hides all its leaves.
        /// In auto mode every node is visited. Tagged leaves go to the list for their section;
        /// untagged nodes and those tagged Project, Storey or BuidSection are descended into.
        /// </summary>
        private void InitIdList(Node node)
        {
            if (node == null || node.Nodes == null)
                return;

            
            // An unchecked container is skipped with its whole subtree, even if some leaf under it
            // is checked.
            if (checkBoxUser.Checked)
            {
                // here we have to exclude the user selected ids from the mWallIds array
                foreach (Node child in node.Nodes)
                {
                    if (child.Checked)
                    {
                        if (child.Tag == null)
                            InitIdList(child);
                        else
                        {
                            NodeDetail nd = (NodeDetail)child.Tag;
                            if (nd.section == eTreeSection.Wall)
                            {
                                mCreateIds.Add(nd.id);
                            }
                            else if(nd.section == eTreeSection.Single|| nd.section == eTreeSection.CNC)
                            {
                                // CNC leaves land in the same list as Single leaves.
                                mCreateSingleIds.Add(nd.id);
                            }
                            else if (nd.section == eTreeSection.SecDraw)
                            {
                                mCreateRoofSecIds.Add(nd.id);
                            }else
                            {
                                InitIdList(child);
                            } 
                        }
                    }
                }
            }
            else
            { 
                // we have to fill the whole id list
                foreach (Node child in node.Nodes)
                {
                    // This branch ignores check states.
                    if (child.Tag == null)
                        InitIdList(child);
                    else
                    {
                        NodeDetail nd = (NodeDetail)child.Tag;
                        // CNC leaves fall to the last branch here and add nothing, since they have
                        // no children; btnOK_Click passes the CNC tree only in user mode.
                        if (nd.section == eTreeSection.Wall)
                            mCreateIds.Add(nd.id);
                        else if(nd.section == eTreeSection.Single)
                            mCreateSingleIds.Add(nd.id);
                        else if (nd.section == eTreeSection.SecDraw)
                        {
                            mCreateRoofSecIds.Add(nd.id);
                        }
                        else
                        {
                            InitIdList(child);
                        } 
                    }
                }
            } 
        }


        // Highlight all selected objects
        private void HighlightSelection()
        {
            // Rebuilds the highlight boxes from scratch. For each cached model object it adds a
            // highlighted clone if the object belongs to the current tab's tree and its leaf there
            // is checked.
            try
            {
                mMdiParent.D3DModelCache.boxCollection.Clear();
                if (treeViewSingle.Nodes.Count == 0)
                    return;
                foreach (MBaseObj modelobj in mMdiParent.D3DModelCache.objCollection)
                {
                    if (modelobj == null)
                        continue;
                    // Tab order follows the designer: 0 wall, 1 single view, 2 roof section, 3
                    // CNC.
                    int tabIndex = tabControlViews.SelectedTabIndex;
                    switch (tabIndex)
                    {
                        case 0:
                            if (modelobj.filterNumber != (int)MCppLink.OBJECT_TYPE.WWallView)
                                continue;
                            bool wallIsChecked = false;
                            // Goes on only when the leaf is found and checked; an id that is not
                            // found counts as unchecked.
                            if (!GetCheckState(treeViewWall.Nodes[0], modelobj.mTreeID, ref wallIsChecked))
                                continue;
                            // The clone, not the cached object, gets material 0 and the Highlight
                            // box type.
                            MBaseObj wallHighlightObj = modelobj.Clone();
                            wallHighlightObj.mMaterialItem = 0;
                            wallHighlightObj.mBoxTyp = eBoxTypes.Highlight;
                            mMdiParent.D3DModelCache.boxCollection.Add(wallHighlightObj);
                            break;
                        case 1:
                            if (modelobj.filterNumber != (int)eStructType.S1RafterView
                                && modelobj.filterNumber != (int)OBJECT_TYPE.AS_GutterView
                                && modelobj.filterNumber != (int)eStructType.S1TrufulBrd
                                )
                                continue;
                            bool singleIsChecked = false;
                            if (!GetCheckState(treeViewSingle.Nodes[0], modelobj.mTreeID, ref singleIsChecked))
                                continue;
                            MBaseObj singleHighlightObj = modelobj.Clone();
                            singleHighlightObj.mMaterialItem = 0;
                            singleHighlightObj.mBoxTyp = eBoxTypes.Highlight;
                            mMdiParent.D3DModelCache.boxCollection.Add(singleHighlightObj);
                            break;
                        // The CNC tab has no type filter. Any object whose tree id matches a
                        // checked CNC leaf is highlighted.
                        case 3:
                            bool singleCNCIsChecked = false;
                            if (!GetCheckState(treeViewCNC.Nodes[0], modelobj.mTreeID, ref singleCNCIsChecked))
                                continue;
                            MBaseObj singleCNCHighlightObj = modelobj.Clone();
                            singleCNCHighlightObj.mMaterialItem = 0;
                            singleCNCHighlightObj.mBoxTyp = eBoxTypes.Highlight;
                            mMdiParent.D3DModelCache.boxCollection.Add(singleCNCHighlightObj);
                            break;
                        // The roof-section tab, index 2, adds no boxes.
                        default:
                            break;
                    }
                }
                // Redraws the view with the rebuilt box collection.
                mMdiParent.view.RefreshBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// 树状节点状态
        /// </summary> 
        private bool GetCheckState(Node n, int id, ref bool founded)
        {
            try
            {
                // Reset on every call, so a child's false result for a missing id can be told
                // apart from a found leaf that is unchecked.
                founded = false;
                if (n == null)
                    return false;
                if (n.Nodes == null || n.Nodes.Count < 1)
                {
                    // Untagged leaves, such as an empty CNC group, cannot match.
                    if (n.Tag == null)
                        return false;
                    if (((NodeDetail)n.Tag).id == id)
                    {
                        founded = true;
                        return n.Checked;
                    }
                }
                foreach (Node childnode in n.Nodes)
                {
                    bool check = GetCheckState(childnode, id, ref founded);
                    // Stops at the first match and passes its state up unchanged.
                    if (founded)
                        return check;
                }
                return false;
            }catch(Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }


    }
}
