/*
 * Shows one part of the project NC tree in a 3D view beside a selection tree of its CNC processes,
 * so the user can mark processes and delete them before the result is written back. When the 3D
 * control loads, the part's bough is copied twice. mPartTree feeds the 3D view and the selection
 * tree, and mPartTree2 is the copy that EndOK puts into the project tree. Clicks set red-cross
 * marks held in two ID lists and draw blue points for selected processes, and the Delete key
 * removes marked IDs from both copies and rebuilds both views. Shift state, set by KeyDown and
 * cleared by KeyUp, switches between single and multiple marking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using BeaverExplorer;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MCppLink;
using Beaver.Undo;
using BeaverView3DCrtl;
using BeaverDll;
using BeaverDll.View3D.XModel;
using BeaverDll.Common;
using BeaverRes;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for Component3DView.
	/// </summary>
	public class Component3DView : BeaverBaseForm
	{
		/// <summary>
		/// Indices into imageListCuts. The selection logic reads a node's ImageIndex (img_redCross
		/// or img_CrossWhite) as its marked state, so these must follow the image order.
		/// </summary>
		private const int img_Gear = 0;
		private const int img_CrossWhite = 1;
		private const int img_redCross = 2;
		private const int img_Meter = 3;
		private const int img_Pointer = 4;
		private const int img_Querschnitt = 5;
		private const int img_Sp1 = 6;
		private const int img_Help = 7;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListCuts;
		private BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
		private DevComponents.DotNetBar.Bar statusBar1;
		private DevComponents.DotNetBar.LabelItem statusBarPanel1;
		private DevComponents.DotNetBar.LabelItem statusBarPanel2;
		private DevComponents.AdvTree.AdvTree mSelectView;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Display copy of the part: it is moved to zero position, drawn in the 3D view and listed
		/// in mSelectView.
		/// </summary>
		NCTreeStructW mPartTree = new NCTreeStructW(true);
		/// <summary>
		/// Second copy of the same bough, not moved to zero position; deletions are mirrored here,
		/// and EndOK writes this copy into the project tree.
		/// </summary>
		NCTreeStructW mPartTree2 = new NCTreeStructW(true);

		/// <summary>
		/// Holds at most one ID, the node marked without Shift.
		/// </summary>
		intCollection mNodeListSingleSelect = new intCollection();
		/// <summary>
		/// IDs marked while Shift is held; rebuilt from the red-cross nodes when one of them is
		/// unmarked.
		/// </summary>
		intCollection mNodeListMultiSelect = new intCollection();
		/// <summary>
		/// IDs whose position points are drawn in the 3D view, kept apart from the two mark lists.
		/// </summary>
		intCollection mSelectedNodes = new intCollection();

		/// <summary>
		/// Project-tree ID of the part's bough: the source of both copies and the target of the
		/// write-back.
		/// </summary>
		int mTreeID = -1;
		int mPartTreeNodeID = -1;
		int mPartTreeNodeID2 = -1;

		Color mForColor;
		/// <summary>
		/// Set to the root tree node by CreateFromTree and cleared after the first client call adds
		/// the part info, so that info is added once per rebuild.
		/// </summary>
		DevComponents.AdvTree.Node mFirstNode;
		/// <summary>
		/// Shared between parameter cases: the WY case creates it and a later HZ case adds lines to
		/// it.
		/// </summary>
		DevComponents.AdvTree.Node positionNode = new DevComponents.AdvTree.Node();
		bool mShiftKeyIsPressed = false;
		private System.Windows.Forms.Timer timer1;
		private Timer timer2;
		/// <summary>
		/// Starts at -1; selectView_BeforeNodeSelect uses it to act only on the first of the two
		/// calls raised per selection.
		/// </summary>
		private int counter = -1;
		private string mSelModeSingle = "";
		internal Component3DView()
			: base() {
			InitializeComponent();
		}
		internal Component3DView(MDIParent parent, int treeID)
			: base(parent)
		{
			InitializeComponent();
			mTreeID = treeID;
			mForColor = this.ForeColor;

			mSelModeSingle = mMdiParent.StrMan.sel.Ausw_Modus + ": " + mMdiParent.StrMan.sel.Einzel_Sel;


			// The project tree must be set before the next line, which reads from ProjectTree().
			SetProjectTree(mMdiParent.NcTree);

			// Copies the DSize parameter of the project tree's node 0 into the display copy. The
			// bough itself is copied later, in beaverView3DControl1_Load.
			mPartTree.NODE_ParameterSet("DSize", ProjectTree().NODE_ParameterGet(0, "DSize"));
		}
		
		public Component3DView(NCTreeStructW tree, StringManager stringMan, int treeID, bool isCalledFromNemetschek)
			: base(isCalledFromNemetschek, stringMan, tree)
		{
			InitializeComponent();
			mTreeID = treeID;
			mForColor = this.ForeColor;

			mSelModeSingle = mStrMan.sel.Ausw_Modus + ": " + mStrMan.sel.Einzel_Sel;

			if (isCalledFromNemetschek)
			{
				this.beaverView3DControl1.IsCalledFromDormebex = true;
			}

		}
		/// <summary>
		/// Clean up any resources being used.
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
		
		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Component3DView));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.imageListCuts = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
            this.statusBar1 = new DevComponents.DotNetBar.Bar();
            this.statusBarPanel1 = new DevComponents.DotNetBar.LabelItem();
            this.statusBarPanel2 = new DevComponents.DotNetBar.LabelItem();
            this.mSelectView = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListCuts
            // 
            this.imageListCuts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCuts.ImageStream")));
            this.imageListCuts.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCuts.Images.SetKeyName(0, "");
            this.imageListCuts.Images.SetKeyName(1, "");
            this.imageListCuts.Images.SetKeyName(2, "");
            this.imageListCuts.Images.SetKeyName(3, "");
            this.imageListCuts.Images.SetKeyName(4, "");
            this.imageListCuts.Images.SetKeyName(5, "");
            this.imageListCuts.Images.SetKeyName(6, "");
            this.imageListCuts.Images.SetKeyName(7, "");
            this.imageListCuts.Images.SetKeyName(8, "");
            // 
            // timer1
            // 
            this.timer1.Interval = 4500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 4500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.backColorD3D = System.Drawing.Color.WhiteSmoke;
            this.beaverView3DControl1.command = null;
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Wire;
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.IsCalledFromDormebex = false;
            this.beaverView3DControl1.Name = "beaverView3DControl1";
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            this.beaverView3DControl1.zoomFactor = 1F;
            this.beaverView3DControl1.Load += new System.EventHandler(this.beaverView3DControl1_Load);
            // 
            // statusBar1
            // 
            this.statusBar1.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.statusBarPanel1,
            this.statusBarPanel2});
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Stretch = true;
            this.statusBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.statusBar1.TabStop = false;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Name = "statusBarPanel1";
            this.statusBarPanel1.Width = 150;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.statusBarPanel2.Name = "statusBarPanel2";
            this.statusBarPanel2.Width = 320;
            // 
            // mSelectView
            // 
            this.mSelectView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.mSelectView.AllowDrop = true;
            this.mSelectView.BackColor = System.Drawing.SystemColors.Window;
            this.mSelectView.BackgroundStyle.Class = "TreeBorderKey";
            resources.ApplyResources(this.mSelectView, "mSelectView");
            this.mSelectView.DragDropEnabled = false;
            this.mSelectView.DragDropNodeCopyEnabled = false;
            this.mSelectView.ImageIndex = 0;
            this.mSelectView.ImageList = this.imageListCuts;
            this.mSelectView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.mSelectView.MultiNodeDragCountVisible = false;
            this.mSelectView.MultiNodeDragDropAllowed = false;
            this.mSelectView.Name = "mSelectView";
            this.mSelectView.NodesConnector = this.nodeConnector1;
            this.mSelectView.NodeStyle = this.elementStyle1;
            this.mSelectView.PathSeparator = ";";
            this.mSelectView.SelectionBox = false;
            this.mSelectView.Styles.Add(this.elementStyle1);
            this.mSelectView.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.selectView_BeforeNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = "";
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.statusBar1);
            this.panel1.Name = "panel1";
            // 
            // Component3DView
            // 
            resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.beaverView3DControl1);
            this.Controls.Add(this.mSelectView);
            this.Name = "Component3DView";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Component3DView_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Child_OnKeyDown);
            this.Controls.SetChildIndex(this.mSelectView, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSelectView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the working copies and both views once the 3D control exists, then starts timer1
		/// for the repeating Shift hint.
		/// </summary>
		private void beaverView3DControl1_Load(object sender, EventArgs e)
		{
			try
			{
				buttonStandardVisible = false;
				buttonFromStandardVisible = false;

				SetOKButtonText = mStrMan.genRL.Uebernimm;
				statusBarPanel1.Text = mSelModeSingle;
				statusBarPanel2.Text = mStrMan.genRL.Del_CNC;

				SetAcceptButtonWidth = 79;

				timer1.Start();

				mNodeListSingleSelect.Clear();
				mNodeListMultiSelect.Clear();

				// Both copies are taken by the same call from the same project bough, and
				// Delete_CNC_Process removes one ID from both.
				mPartTreeNodeID = mPartTree.BOUGH_InsertNode(0, true, ProjectTree(), mTreeID);
				mPartTree.NODE_SetInZeroPosition(mPartTreeNodeID);
				// When the project root's gen level is negative, the boring gen level scheme is
				// applied to the display copy only.
				if (ProjectTree().GetGenLevel(0) < 0) {
					ProjectData.SetBoringGenLevel_Scheme(mPartTree);
				}

				mPartTreeNodeID2 = mPartTree2.BOUGH_InsertNode(0, true, ProjectTree(), mTreeID);

				ShowNcTree(mPartTree);

				beaverView3DControl1.ShowNcTree(mPartTree, null, null, 0f);
				
				
				if (mSelectView != null)
				{
					// This adds a second BeforeNodeSelect subscription next to the designer's, so
					// each selection raises the handler twice; the handler's counter accounts for
					// that.
					mSelectView.BeforeNodeSelect += new AdvTreeNodeCancelEventHandler(selectView_BeforeNodeSelect);
					mSelectView.KeyDown += new KeyEventHandler(Child_OnKeyDown);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Updates the drawn points and the mark lists for a clicked node, then cancels the
		/// selection, so the node's image alone shows whether it is marked.
		/// </summary>
		private void selectView_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
		{
			try
			{
				// The first call of a selection raises counter from -1 to 0 and continues. The
				// second raises it to 1, resets it to -1 and returns. A click on the root also
				// resets and returns.
				counter++;

				DevComponents.AdvTree.Node root = mSelectView.Nodes[0];

				if (counter > 0 || e.Node == root)
				{
					counter = -1;
					return;
				}

				// Only the root and process nodes carry a Tag; info and parameter nodes have none
				// and are ignored.
				if (e != null && e.Node.Tag != null)
				{
					int nodeID = (int)e.Node.Tag;

					if (!mPartTree.NODE_SetAsCurrent(nodeID))
					{
						return;
					}

					int machineNumber = mPartTree.NODE_GetMachineNumber();

					
					// Selecting a CNC process (machine number 1 to 4998) stops the repeating Shift
					// hint and starts timer2, which shows one message 4.5 s later.
					if (machineNumber > 0 && machineNumber < 4999) {
						timer1.Stop();
						timer2.Start();
					}

					// Without Shift, the drawn set becomes just this node; with Shift, the node is
					// toggled in or out of the set.
					if (!mShiftKeyIsPressed)
					{
						mSelectedNodes.Clear();
						mSelectedNodes.Add(nodeID);
					}

					if (mShiftKeyIsPressed)
					{
						bool nodeExists = false;
						foreach (intObj node in mSelectedNodes)
						{
							if (nodeID == node.mVal)
							{
								nodeExists = true;
							}
						}
							
						if (!nodeExists)
						{
							mSelectedNodes.Add(nodeID);
						}
						else
						{
							mSelectedNodes.Remove(nodeID);
						}
					}

					// Points are redrawn from scratch: running objects are cleared, then one blue
					// point is added per selected ID.
					beaverView3DControl1.D3DModelCache.ClearRunningObjs();
					foreach (intObj node in mSelectedNodes)
					{
						BeamShowCnC(node.mVal);
					}
						
					statusBarPanel2.Text = mStrMan.genRL.Del_CNC_TST;

					if (mShiftKeyIsPressed)
					{
						// In Shift mode, a red cross turns white and the node loses its mark. If
						// it was the single mark, that list is emptied, and the multi list is
						// rebuilt from the top-level nodes still showing a red cross.
						if (e.Node.ImageIndex == img_redCross)
						{
							e.Node.ImageIndex = img_CrossWhite;
							if (mNodeListSingleSelect.Count > 0 && mNodeListSingleSelect[0].mVal == nodeID)
							{
								mNodeListSingleSelect.Clear();
							}

							if (mNodeListMultiSelect.Count != 0)
							{
								mNodeListMultiSelect.Clear();
								foreach (DevComponents.AdvTree.Node node in mSelectView.Nodes)
								{
									if (node.ImageIndex == img_redCross)
									{
										intObj txt = new intObj((int)node.Tag);
										mNodeListMultiSelect.Add(txt);
									}
								}
							}
							e.Cancel = true;
							return;
						}
						else if (e.Node.ImageIndex == img_CrossWhite)
						{
							// White turns red and the ID joins the multi list, so Delete removes
							// it together with any single mark.
							e.Node.ImageIndex = img_redCross;
							mNodeListMultiSelect.Add(new intObj(nodeID));
							e.Cancel = true;
						}
					}
					else
					{
						// Without Shift, a first mark clears every red cross and the multi list.
						// Example: nodes 7 and 9 are marked with Shift, then a plain click on 12
						// leaves only 12 marked.
						if (mNodeListSingleSelect.Count == 0)
						{
							foreach (DevComponents.AdvTree.Node node in mSelectView.Nodes)
							{
								if (node.ImageIndex == img_redCross)
								{
									node.ImageIndex = img_CrossWhite;
								}
							}


							mNodeListMultiSelect.Clear();
							mNodeListSingleSelect.Add(new intObj(nodeID));
							e.Node.ImageIndex = img_redCross;
							e.Cancel = true;
							return;
						}
						else if (mNodeListSingleSelect.Count > 0)
						{
							// Clicking the single marked node again unmarks it and restarts the
							// Shift hint timer.
							if(mNodeListSingleSelect[0].mVal == (int)e.Node.Tag)
							{
								e.Node.ImageIndex = img_CrossWhite;
								mNodeListSingleSelect.Clear();
								timer1.Start();
								e.Cancel = true;
								return;
							}

							// A different node replaces the single mark, and all other marks are
							// dropped.
							foreach (DevComponents.AdvTree.Node node in mSelectView.Nodes)
							{
								if (node.ImageIndex == img_redCross)
								{
									node.ImageIndex = img_CrossWhite;
								}
							}

							mNodeListMultiSelect.Clear();
							mNodeListSingleSelect.Clear();
							mNodeListSingleSelect.Add(new intObj(nodeID));

							e.Node.ImageIndex = img_redCross;
							e.Cancel = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void selectView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
		}
		/// <summary>
		/// Adds a blue point for one process to the 3D view. The point is placed with the
		/// FormularCut matrix of the reference side combined with the inverse of the part's matrix
		/// in the project tree.
		/// </summary>
		private void BeamShowCnC(int nodeID)
		{
			Matrix43 rel2glob = Matrix43.Invert(ProjectTree().NODE_GetMatrix(mTreeID));

			mPartTree.NODE_SetAsCurrent(nodeID);

			int refSideResult = mPartTree.NODE_CNC_GetReferencePage();

			// Reference pages above 4 are placed using page 3; for example, a value of 6 becomes
			// 3.
			if (refSideResult > 4) refSideResult = 3;

			FormularCut formularCut = new FormularCut(ProjectTree(), mTreeID, (ePageTypes)refSideResult);

			Matrix43 posMat = formularCut.matrix * rel2glob;

			VecXYZ sPoint = null;

			// For machine numbers 4000 and 4005, the point is the first vertex of the solid
			// polygon when one exists. Otherwise, and for every other process, the position to
			// parent is used.
			if (mPartTree.NODE_GetMachineNumber() == 4000 || mPartTree.NODE_GetMachineNumber() == 4005)
			{

				// Sphere for Vertex
				PolygonW polygon = mPartTree.PLATE_GetSolidPolygon(-1);
				if (polygon != null)
				{
					sPoint = posMat.MultPoint(polygon.Item(0));
				}
			}

			if (sPoint == null)
			{

				sPoint = posMat.MultPoint(VecXYZ.convert(mPartTree.NODE_CNC_GetPosToParent()));
			}

			// Coordinates are scaled by 0.01 before drawing, e.g. (1200, 300, 0) becomes (12, 3,
			// 0).
			PointObj PointObj = new PointObj(sPoint * 0.01);

			if (PointObj != null)
			{
				PointObj.color = Color.Blue;

				beaverView3DControl1.D3DModelCache.runningCollection.Add(PointObj);

				beaverView3DControl1.RefreshBoxes();
			}
		}


		public void ShowNcTree(NCTreeStructW ncTree)
		{
			CreateFromTree(ncTree);
		}

		/// <summary>
		/// Rebuilds mSelectView: a gear root node for the part, then a depth-first walk of the
		/// clients by CreateClientsFromTree.
		/// </summary>
		private void CreateFromTree(NCTreeStructW ncTree)
		{
			mSelectView.Nodes.Clear();

			ncTree.NODE_SetAsCurrent(0);
			// This leaves client 0 current. CreateCurrentClient relies on that for the first
			// client, because it does not select that client itself.
			int rootIdx = ncTree.NODE_ClientSetAsCurrent(0);
			string rootName = ncTree.NODE_GetName();


			DevComponents.AdvTree.Node rootNode = new DevComponents.AdvTree.Node();
			rootNode.Text = rootName+" ID="+rootIdx.ToString();

			mSelectView.Nodes.Add(rootNode);
			
			rootNode.ImageIndex = img_Gear;
			rootNode.Tag = rootIdx;

			mFirstNode = rootNode;

			CreateClientsFromTree(ncTree, mFirstNode);
		}

		/// <summary>
		/// Walks the clients recursively: each is made current and then parent so its own clients
		/// are visited, and NODE_ClientParentAsCurrent steps back up. CreateCurrentClient returns
		/// the node it was given, so recursion stays under the root while process nodes go to the
		/// top level.
		/// </summary>
		private void CreateClientsFromTree(NCTreeStructW ncTree, DevComponents.AdvTree.Node rootNode)
		{
			int cnt = ncTree.NODE_ClientGetCnt();
			for (int item = 0; item < cnt; item++)
			{
				DevComponents.AdvTree.Node rootItemNode = CreateCurrentClient(ncTree, item, rootNode);
				ncTree.NODE_ClientSetCurrentAsParent();

				CreateClientsFromTree(ncTree, rootItemNode);
			}
			ncTree.NODE_ClientParentAsCurrent();

		}

		/// <summary>
		/// On the first call after CreateFromTree, adds the part info under the root and leaves the
		/// current client unchanged. On later calls, makes client clientItem current and adds a
		/// top-level node for it when its machine number is 1 to 4998.
		/// </summary>
		private DevComponents.AdvTree.Node CreateCurrentClient(NCTreeStructW ncTree, int clientItem, DevComponents.AdvTree.Node rootNode)
		{
			if (mFirstNode != null)
			{
				if (rootNode == mFirstNode)
				{
					double lx=0;
					double wy=0;
					double hz=0;
						
					int prop_Max_scheme = ncTree.NODE_ParameterCnt();
					for (int i = 0; i < prop_Max_scheme; i++)
					{
						MCppLink.ParameterW para = ncTree.NODE_ParameterGet(i);
						switch (para.cName)
						{
							// LX becomes a length line in metres through ConvertLength.
							case "LX":
								lx = para.dVal;
								string lenghtStr = ConvertLength(lx);

								string laenge = mStrMan.genRL.Laenge + ": ";
								DevComponents.AdvTree.Node lenNode = new DevComponents.AdvTree.Node();
								lenNode.Text = laenge+lenghtStr+" m";
								lenNode.ImageIndex = img_Meter;
								rootNode.Nodes.Add(lenNode);

								break;

							case "WY":
								wy = para.dVal;
								break;

							// The section line uses the WY value read earlier in this loop, so WY
							// must come before HZ in the parameter list or the width shows as 0.
							case "HZ":
								hz = para.dVal;

								string querschnitt = mStrMan.genRL.Querschnitt + ": ";
								DevComponents.AdvTree.Node tdNode = new DevComponents.AdvTree.Node();
								tdNode.Text = querschnitt +	wy.ToString()+"/"+hz.ToString()+" cm";
								tdNode.ImageIndex = img_Querschnitt;
								rootNode.Nodes.Add(tdNode);
								break;
								
						}

					}
					// The PO attribute must hold at least four ';'-separated values; each becomes
					// one corner line.
					string XYZPosition = ncTree.NODE_AttribGet("PO", -1);
					if (XYZPosition != null)
					{
						string[] vertexArray = XYZPosition.Split(';');
						rootNode.Nodes.Add(new DevComponents.AdvTree.Node(StringManager.FindString("PO1")	+ ": " + vertexArray[0] + " mm")); // Pn0
						rootNode.Nodes.Add(new DevComponents.AdvTree.Node(StringManager.FindString("PO2") + ": " + vertexArray[1] + " mm")); // Pn1
						rootNode.Nodes.Add(new DevComponents.AdvTree.Node(StringManager.FindString("PO3") + ": " + vertexArray[2] + " mm")); // Pn2
						rootNode.Nodes.Add(new DevComponents.AdvTree.Node(StringManager.FindString("PO4") + ": " + vertexArray[3] + " mm")); // Pn3

						// Gives the four corner lines just added the same icon.
						int i = rootNode.Nodes.Count - 4;

						for (; i != rootNode.Nodes.Count; i++)
						{
							rootNode.Nodes[i].ImageIndex = img_Sp1;
						}
					}
					mFirstNode = null;
				}
				return rootNode;
			}

			int currIdx = ncTree.NODE_ClientSetAsCurrent(clientItem);

			int machineNumber = ncTree.NODE_GetMachineNumber();
			if (machineNumber > 0 && machineNumber < 4999)
			{

				DevComponents.AdvTree.Node boringNode = new DevComponents.AdvTree.Node();
				boringNode.Text = ncTree.NODE_GetName()+" ID="+currIdx.ToString();
				boringNode.Tag = currIdx;
				boringNode.ImageIndex = img_CrossWhite;

				// Process nodes go to the tree's top level, not under rootNode, because the
				// selection loops only scan mSelectView.Nodes.
				mSelectView.Nodes.Add(boringNode);

				// Watch for additional CNC parameters attached to the object
				int numPara = ncTree.NODE_ParameterCnt();
				if (numPara > 0)
				{
					DevComponents.AdvTree.Node paraNode = new DevComponents.AdvTree.Node();
					paraNode.Text = mStrMan.FindStringByKey("Param");
					paraNode.ImageIndex = img_Pointer;
					boringNode.Nodes.Add(paraNode);

					for (int iPara = 0; iPara < numPara; iPara++)
					{
						int machinenumber = ncTree.NODE_GetMachineNumber();

						Display_CNC_Values(machinenumber, iPara, paraNode, ncTree);
					}

				}

			}


			return rootNode;
		}

		/// <summary>
		/// Adds one parameter of the current process under paraNode. WY opens a new position group
		/// with a height line, and HZ adds width and reference side to that same group, so it
		/// relies on WY coming first. All other parameters become "name = value" lines.
		/// </summary>
		private void Display_CNC_Values(int machineNumber, int iPara, DevComponents.AdvTree.Node paraNode, NCTreeStructW ncTree)
		{
			string parameterName = "";

			DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();

			if (machineNumber > 0 && machineNumber < 4999)
			{
				ParameterW para = ncTree.NODE_ParameterGet(iPara);
				int refSideResult = ncTree.NODE_CNC_GetReferencePage();
				parameterName = para.cName;

				string paraValue;
				DevComponents.AdvTree.Node paraValueNode;
				string sideValue;
				DevComponents.AdvTree.Node sideValueNode;

				switch (parameterName)
				{
					case "WY":
						positionNode = new DevComponents.AdvTree.Node();
						positionNode.Text = mStrMan.genRL.CNC_Lage_BauT;
						positionNode.ImageIndex = img_Help;
						paraNode.Nodes.Add(positionNode);

						paraValue = mStrMan.genRL.Hoehe + ": " + para.dVal.ToString() + " cm";

						paraValueNode = new DevComponents.AdvTree.Node();
						paraValueNode.Text = paraValue;
						paraValueNode.ImageIndex = img_Sp1;

						positionNode.Nodes.Add(paraValueNode);
						break;

					case "HZ":

						paraValue = mStrMan.genRL.Breite + ": " + para.dVal.ToString() + " cm";

						paraValueNode = new DevComponents.AdvTree.Node();
						paraValueNode.Text = paraValue;
						paraValueNode.ImageIndex = img_Sp1;

						positionNode.Nodes.Add(paraValueNode);

						sideValue = mStrMan.genRL.Ref_Seite;

						sideValueNode = new DevComponents.AdvTree.Node();
						sideValueNode.Text = sideValue + refSideResult.ToString();
						sideValueNode.ImageIndex = img_Sp1;

						positionNode.Nodes.Add(sideValueNode);
						break;


					default:
						paraValue = para.cName + " = " + para.dVal.ToString();

						DevComponents.AdvTree.Node pN = new DevComponents.AdvTree.Node();
						pN.Text = paraValue;
						pN.ImageIndex = img_Sp1;

						paraNode.Nodes.Add(pN);
						break;
				}



			}
		}

		/// <summary>
		/// Divides a length by 100 and formats it with a comma decimal mark. komma counts
		/// characters up to and including the first ','. When there is no comma, komma equals the
		/// length and ",00" is appended, e.g. 500 gives "5,00". Otherwise the three checks run in
		/// order and the last match wins: 345 gives "3,45" then "3,4"; 512.345 gives "5,12345",
		/// then "5,1", "5,12" and "5,123".
		/// </summary>
		public string ConvertLength(double laenge)
		{
			double convertedLenght = 0;
			string convertedLenghtStr = "";
			string lenghtStr;

			convertedLenght = laenge / 100;

			lenghtStr = convertedLenght.ToString();

			int komma = 0;
			foreach (char c in lenghtStr)
			{
				komma++;
				if (c.ToString() == ",") break;
			}

			if (lenghtStr.Length - komma == 0)
			{
				convertedLenghtStr = lenghtStr + ",00";
			}
			else
			{
				lenghtStr = convertedLenght.ToString();
				int length = lenghtStr.Length;
				convertedLenghtStr = lenghtStr;

				if (convertedLenght < 10 && length > 3)
				{
					convertedLenghtStr = lenghtStr.Substring(0, 3);
				}
				if (convertedLenght < 100 && length > 4)
				{
					convertedLenghtStr = lenghtStr.Substring(0, 4);
				}
				if (convertedLenght < 1000 && length > 5)
				{
					convertedLenghtStr = lenghtStr.Substring(0, 5);
				}
			}

			return convertedLenghtStr;
		}

		/// <summary>
		/// Shift switches the status bar to multiple mode. Delete removes every marked process from
		/// both copies, then redraws the 3D view and rebuilds the tree, which shows all remaining
		/// processes white again.
		/// </summary>
		private void Child_OnKeyDown(
			object sender,
			KeyEventArgs e) {
			System.Windows.Forms.Keys keyCode = e.KeyCode;


			switch (keyCode)
			{
				case System.Windows.Forms.Keys.ShiftKey:
					mShiftKeyIsPressed = true;
					statusBarPanel1.Text = mStrMan.sel.Ausw_Modus + ": " + mStrMan.sel.Mehrf_Sel;
					break;

				case Keys.Delete:
					// Single and multi marks are handled in turn, each followed by its own redraw
					// and list clear.
					if (mNodeListSingleSelect.Count > 0)
					{
						foreach (intObj node in mNodeListSingleSelect)
						{
							Delete_CNC_Process(node.mVal);
						}

						beaverView3DControl1.ShowNcTree(mPartTree, null, null, 1f);
						ShowNcTree(mPartTree);
						statusBarPanel1.Text = mSelModeSingle;
						mNodeListSingleSelect.Clear();
					}

					if (mNodeListMultiSelect.Count > 0)
					{
						foreach (intObj node in mNodeListMultiSelect)
						{
							Delete_CNC_Process(node.mVal);
						}

						beaverView3DControl1.ShowNcTree(mPartTree, null, null, 1f);
						ShowNcTree(mPartTree);
						statusBarPanel1.Text = mSelModeSingle;
						mNodeListMultiSelect.Clear();
					}
					break;
			}
		}

		/// <summary>
		/// Releasing Shift returns to single mode; marks made with Shift stay.
		/// </summary>
		private void Component3DView_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey)
			{
				mShiftKeyIsPressed = false;
				statusBarPanel1.Text = mSelModeSingle;
			}
		}

		/// <summary>
		/// Removes one ID from both copies, so the displayed processes match the copy EndOK writes
		/// back.
		/// </summary>
		private void Delete_CNC_Process(int nodeId)
		{
			mPartTree.BOUGH_Delete(nodeId);
			mPartTree2.BOUGH_Delete(nodeId);
		}


		/// <summary>
		/// Writes mPartTree2 back into the project tree in place of the part's bough, then rebuilds
		/// its solid.
		/// </summary>
		protected override bool EndOK() {
			if (mMdiParent != null)
			{
				UndoNcTreeObj undo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Replace);
				undo.text = this.Text;

				// Only update the copy of the 3D model:
				NCTreeStructW undoTree = new NCTreeStructW(false);
				// The bough is copied here, before BOUGH_Replace, so the undo record keeps the
				// state the part had before this form's deletions.
				int undoPartTree = undoTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, mTreeID);

				// Clear the 3D view's parts:
				mMdiParent.view.DeleteBoughObjects(mTreeID);

				// Replace BOUGH data:
				if (mMdiParent.NcTree.BOUGH_Replace(mTreeID, mPartTree2, mPartTreeNodeID2))
				{
					// Compute SOLID tree:
					if (mMdiParent.NcTree.SOLID_Compute(mTreeID))
					{
						// Create 3D objects for 3D view:
						int numTessellations = mMdiParent.NcTree.SOLID_CollectionCreate(mTreeID);
						// Adds one tessellated object per solid in the new collection to the main
						// view.
						for (int iSolid = 0; iSolid != numTessellations; ++iSolid)
						{
							mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(mMdiParent.NcTree, iSolid));
						}
						// Add new boring to the undo record
						undo.AddPartialTree(undoTree, undoPartTree, mTreeID);
					}

				}

				// Add undo record to the undo manager, unless nothing was actually added to it
				if (!undo.disposed)
				{
					mMdiParent.AddUndo(undo);
				}

				mMdiParent.view.RefreshSolidModel(false);
			}
			else
			{
				// Without an MDI parent, the same replace and solid steps run on ProjectTree(),
				// with no undo record and no view update.
				if (ProjectTree().BOUGH_Replace(mTreeID, mPartTree2, mPartTreeNodeID2))
				{
					// Compute SOLID tree:
					if (ProjectTree().SOLID_Compute(mTreeID))
					{
						// Create 3D objects for 3D view:
						ProjectTree().SOLID_CollectionCreate(mTreeID);
					}

				}
			}


			// Reports success even when the replace or the solid computation returns false.
			return true;
		}

		/// <summary>
		/// Runs every 4.5 s while started and shows the Shift hint each time.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			statusBarPanel2.Text = mStrMan.genRL.Shift_MehrfSel;
		}

		/// <summary>
		/// Fires once, 4.5 s after a process is selected, then stops itself.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			statusBarPanel2.Text = mStrMan.genRL.Ueber_Endg;
			timer2.Stop();
		}


	}
}
