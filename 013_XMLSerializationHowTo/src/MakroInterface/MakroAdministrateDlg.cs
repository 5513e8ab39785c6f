/*
 * Manages macro files below the program's Makro folder and shows them in a tree. Group nodes stand
 * for folders, are tagged "D" and keep the full path in Name; leaf nodes keep a file path in Name.
 * When a leaf is selected, its file is loaded into an NCTreeStructW, cached in the node's Tag and
 * drawn in the 3D preview with its stored reference point. Before the selection moves, the chosen
 * machine type and the preview's reference point are written back into that cached tree. Renaming,
 * dragging and deleting change files and folders on disk first and node names second. btnUse hands
 * the selected tree, a clone of the preview objects and the selected index to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using MCppLink;
using MakroInterface.MakroSupport;
using MakroInterface.Properties;
using BeaverDll.Common;
using XmlSerialization2011;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;

namespace MakroInterface
{
	public partial class MakroAdministrateDlg : Office2007Form
	{
		/// <summary>
		/// Built once, when the class is first used, and shared by every instance of the dialog.
		/// </summary>
		public static Transformator mTransformator = Transformator.DeserializeObjekt();
		
		/// <summary>
		/// Native export entry point. The offline catalog handler passes it a target path and then
		/// reads an XML document from that path.
		/// </summary>
		[DllImport("psolapi.dll", EntryPoint = "DirectExportCall", SetLastError = true)]
		private static extern void DirectExportCall(string s);

		/// <summary>
		/// Fills the combo box and the type submenu in the same order. That order lets the index
		/// from findName be used directly as the combo's SelectedIndex.
		/// </summary>
		MakroTypes mTypeList;
		/// <summary>
		/// Nothing is inserted between mProgramPath and the relative segment, so mProgramPath has
		/// to end with a separator.
		/// </summary>
		string dPath = Globals.mProgramPath + @"..\Makro\";
		/// <summary>
		/// Tree of the macro currently shown. BeforeNodeSelect stores it in the node's Tag and then
		/// replaces it with an empty tree, or with null when the node is a group.
		/// </summary>
		NCTreeStructW mTree;
		/// <summary>
		/// Created with null arguments. Here it only serves GetTreeFromMakro, which converts
		/// old-format macro files.
		/// </summary>
		static  MakroImportDlg miDlg = new MakroImportDlg(null, null);

		private XmlSerialization2011.DOCUMENT mDocument = new DOCUMENT();

	
		/// <summary>
		/// Type chosen in the context submenu. rekSubTypeSet reads it.
		/// </summary>
		mType mt;
		/// <summary>
		/// Stays null until btnUse_Click fills it with a clone of the preview's object collection.
		/// </summary>
		MObjCollection mObjs;
		public MObjCollection Objs
		{
			get{return mObjs;}
		}
		/// <summary>
		/// Index selected in Load and stored again by btnUse, so a caller can reopen the dialog at
		/// the same entry.
		/// </summary>
		int mLastIndex;

		public int LastIndex
		{
			get {return mLastIndex;}
			set {mLastIndex = value;}
		}

		/// <summary>
		/// btnUse sets this to the chosen tree. FormClosing sets it to null when a ButtonX other
		/// than btnUse closes the form; other ways of closing leave it as it was.
		/// </summary>
		NCTreeStructW mReturnTree = new NCTreeStructW();
		public MCppLink.NCTreeStructW ReturnTree
		{
			get { return mReturnTree; }
			set { mReturnTree = value; }
		}

		/// <summary>
		/// Set by GetRefpointFromTree in preview units, which are the stored attribute values
		/// divided by 100.
		/// </summary>
		private VecXYZ mAktRefPoint;
		public VecXYZ AktRefPoint
		{
			get { return mAktRefPoint; }
		}

		/// <summary>
		/// Starts true, so selection and edit events raised while the controls are built or the
		/// tree is refilled do nothing until Load clears it.
		/// </summary>
		bool mIsLoad = true;
		private StringManager mStrMan = new StringManager();

		/// <summary>
		/// Set by every combo index change, including the ones SelectedIndexChanged makes itself.
		/// BeforeNodeSelect writes the combo's type into the tree only when this is set.
		/// </summary>
		bool TypeChanged;
		#region base function
		/// <summary>
		/// Localizes the menus and buttons and adds each macro type to both the combo and the
		/// submenu. If the macro folder is missing, it creates that folder and its last-import
		/// subfolder.
		/// </summary>
		public MakroAdministrateDlg()
		{
			InitializeComponent();

			Datei.Text = mStrMan.GetString("Datei");
			Bearbeiten.Text = mStrMan.GetString("Bearbeiten_");
			Extras.Text = mStrMan.GetString("Extras");
			btnClose.Text = mStrMan.GetString("Finish");
			btnBauteile.Text = mStrMan.GetString("Bauteil");
			btnMacroImport.Text = mStrMan.GetString("BautImport");
			btnMenuDel.Text = mStrMan.GetString("BauTDel");
			btnGroup.Text = mStrMan.GetString("Gruppe");
			btnNewGroup.Text = mStrMan.GetString("NeueGruppe");
			btnDelGroup.Text = mStrMan.GetString("DelGroup");
			btnXSLT.Text = mStrMan.GetString("xsltInsert");
			btnOeffnenOnlineKat.Text = mStrMan.GetString("onlineKatCADENAS");
			btnOeffnenOfflineKat.Text = mStrMan.GetString("offlineKatCADENAS");
			btnSaveAs.Text = mStrMan.GetString("UseBauT");
			Text = mStrMan.GetString("MakroVer");
        gpKatalogImport.Text = mStrMan.GetString("ImpWithKat");

			mTypeList = new MakroTypes(mStrMan);

			for (int i = 0; i < mTypeList.MakroTypeList.Count; i++)
			{
				// A plain Control serves as the combo item: its Text is shown through
				// DisplayMember "Text", and its Tag holds the machine number.
				Control c = new Control(mTypeList.MakroTypeList[i].Name);
				c.Tag = mTypeList.MakroTypeList[i].mMaschineNumber;
				cboMakroTypes.Items.Add(c);
				ToolStripMenuItem tsmi = new ToolStripMenuItem(mTypeList.MakroTypeList[i].Name);
				tsmi.Name = mTypeList.MakroTypeList[i].Name;
				// The mType travels in Tag so that tsmi_Click can read it back.
				tsmi.Tag = mTypeList.MakroTypeList[i];
				tsmi.Click += new EventHandler(tsmi_Click);
				tsmiMakroTyp.DropDownItems.Add(tsmi);
				
			}

			if (!Directory.Exists(dPath))
			{
				Directory.CreateDirectory(dPath);
				Directory.CreateDirectory(dPath + @"\" +  mStrMan.GetString("lastImport"));
			}
		}


		/// <summary>
		/// Does the same setup as the default constructor and also records the index that Load will
		/// select.
		/// </summary>
		public MakroAdministrateDlg(int index)
		{
			InitializeComponent();

			Datei.Text = mStrMan.GetString("Datei");
			Bearbeiten.Text = mStrMan.GetString("Bearbeiten_");
			Extras.Text = mStrMan.GetString("Extras");
			btnClose.Text = mStrMan.GetString("Finish");
			btnBauteile.Text = mStrMan.GetString("Bauteil");
			btnMacroImport.Text = mStrMan.GetString("BautImport");
			btnMenuDel.Text = mStrMan.GetString("BauTDel");
			btnGroup.Text = mStrMan.GetString("Gruppe");
			btnNewGroup.Text = mStrMan.GetString("NeueGruppe");
			btnDelGroup.Text = mStrMan.GetString("DelGroup");
			btnXSLT.Text = mStrMan.GetString("xsltInsert");
			btnOeffnenOnlineKat.Text = mStrMan.GetString("onlineKatCADENAS");
			btnOeffnenOfflineKat.Text = mStrMan.GetString("offlineKatCADENAS");
			btnSaveAs.Text = mStrMan.GetString("UseBauT");
			Text = mStrMan.GetString("MakroVer");
			gpKatalogImport.Text = mStrMan.GetString("ImpWithKat");

			mTypeList = new MakroTypes(mStrMan);

			for (int i = 0; i < mTypeList.MakroTypeList.Count; i++)
			{
				Control c = new Control(mTypeList.MakroTypeList[i].Name);
				c.Tag = mTypeList.MakroTypeList[i].mMaschineNumber;
				cboMakroTypes.Items.Add(c);
				ToolStripMenuItem tsmi = new ToolStripMenuItem(mTypeList.MakroTypeList[i].Name);
				tsmi.Name = mTypeList.MakroTypeList[i].Name;
				tsmi.Tag = mTypeList.MakroTypeList[i];
				tsmi.Click += new EventHandler(tsmi_Click);
				tsmiMakroTyp.DropDownItems.Add(tsmi);
				
			}
			if (!Directory.Exists(dPath))
			{
				Directory.CreateDirectory(dPath);
				Directory.CreateDirectory(dPath + @"\" +  mStrMan.GetString("lastImport"));
			}
			mLastIndex = index;
		}


		/// <summary>
		/// Applies the clicked type to every leaf below the selected node. A selected leaf with no
		/// children is left unchanged.
		/// </summary>
		public void tsmi_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
				if (tsmi == null)
					return;
				mt = tsmi.Tag as mType;
				if (mt == null)
					return;
				if (AdvTListMakro.SelectedNode == null)
					return;
				this.Cursor = Cursors.WaitCursor;
				rekSubTypeSet(AdvTListMakro.SelectedNode);
				lbXInfo.Text = "";
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex) 
			{
				Globals.AddError(ex);
			}
		}
		
		/// <summary>
		/// Walks every leaf below n. Leaves not yet loaded are read from disk, with old-format
		/// files converted and the source deleted. Each tree gets root node 0 named "root" with the
		/// type's machine number, and node 2 named after the file with machine number 80260.
		/// </summary>
		private void rekSubTypeSet(Node n)
		{
			try
			{
				foreach (Node node in n.Nodes)
				{
					if (node.HasChildNodes)
						rekSubTypeSet(node);
					else
					{
						string s = node.Name;
						// Leaf without a cached tree: load it first, then apply the type.
						if (!(node.Tag is NCTreeStructW))
						{
							mTree = new NCTreeStructW();
							if (DOCUMENT.DeserializeObjekt(s) != null)
							{
								mTree = miDlg.GetTreeFromMakro(s);
								System.IO.File.Delete(s);
							}
							else
							{
								mTree.LoadFromXML(s);
							}
							if (mTree != null)
							{
								mTree.NODE_SetAsCurrent(0);
								mTree.NODE_SetName("root");
								mTree.NODE_SetMachineNumber(mt.mMaschineNumber);
								mTree.NODE_SetAsCurrent(2);
								mTree.NODE_SetName(getName(s));
								mTree.NODE_SetMachineNumber(80260);
								node.Tag = mTree;
							}
							// An .xml source is deleted and the node name changes to the .vma
							// form. After that the content exists only in the node's Tag.
							if (s.IndexOf(".xml") > 0)
							{
								System.IO.File.Delete(s);
								s = s.Substring(0, s.Length - 4) + ".vma";
							   	node.Name = s;
							}
							
						}
						else if ((node.Tag as NCTreeStructW).NODE_GetMachineNumber() != mt.mMaschineNumber)
						{
							// Leaf that is already loaded but has a different machine number: its
							// file is deleted and the cached tree is relabelled.
							File.Delete(s);
							mTree = node.Tag as NCTreeStructW;
							if (mTree != null)
							{
								mTree.NODE_SetAsCurrent(0);
								mTree.NODE_SetName("root");
								mTree.NODE_SetMachineNumber(mt.mMaschineNumber);
								mTree.NODE_SetAsCurrent(2);
								mTree.NODE_SetName(getName(s));
								mTree.NODE_SetMachineNumber(80260);
							}
						}
					}
                
				}
			}
			catch (Exception ex) { Globals.AddError(ex); }
		} // function
		#endregion

		#region Events

		/// <summary>
		/// Rebuilds the whole tree from disk. New nodes start without cached trees, so unsaved
		/// changes held in old Tags are dropped.
		/// </summary>
		private void MakroAdministrateDlg_Load(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				mIsLoad = true;
				AdvTListMakro.Nodes.Clear();
				Node rootNode = new Node(mStrMan.GetString("Bauteile"));
				rootNode.Name = dPath;
				rootNode.Tag = "D";
				rootNode.Image = new Bitmap(Resources.folder.ToBitmap(), new Size(16, 16));
				AdvTListMakro.Nodes.Add(rootNode);
				LoadADVTree(new DirectoryInfo(dPath), rootNode);
				// Selection events are ignored while mIsLoad is true, so SelectedIndexChanged is
				// called by hand after the flag is cleared.
				AdvTListMakro.SelectedIndex = mLastIndex;
				AdvTListMakro.Nodes[0].Expand();
				mIsLoad = false;
				AdvTListMakro_SelectedIndexChanged(null, null);
				this.Cursor = Cursors.Arrow;
				bv3dcVorschau.showRefPointMenuItem = true;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Saves the current node's state first. btnUse_Click calls this handler with its button as
		/// sender, which is how a button close is told apart here.
		/// </summary>
		private void MakroAdministrateDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			AdvTListMakro_BeforeNodeSelect(null, null);
			ButtonX tmpBtn = sender as ButtonX;
			if (tmpBtn != null)
			{
				if (tmpBtn.Name != "btnUse")
					this.mReturnTree = null;

				Close();
			}
		}

		/// <summary>
		/// isKey lets DelMakroOrGroup delete either a macro or a group, depending on the node's
		/// Tag.
		/// </summary>
		private void AdvTListMakro_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (AdvTListMakro.SelectedNode != null)
					DelMakroOrGroup(AdvTListMakro.SelectedNode, "", true);
			}
		}

		/// <summary>
		/// Moves the dropped file or folder on disk to the new parent. For a folder, the Name of
		/// every descendant is rewritten as well.
		/// </summary>
		private void AdvTListMakro_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
		{
			try{
				Node newParrent = e.NewParentNode;
				if (newParrent == null)
					return;
				// For example, leaf "...\Makro\A\Teil.vma" dropped on group "...\Makro\B" gives
				// "...\Makro\B\Teil" here, and ".vma" is added below.
				string newPath = newParrent.Name + @"\" + getName(((AdvTreeNodeEventArgs)e).Node.Name);
				if (((AdvTreeNodeEventArgs)e).Node.Tag.ToString() != "D"){
					newPath += ".vma";
					if(newParrent.Tag.ToString() == "D"){
						if(!File.Exists(newPath)){
							File.Copy(((AdvTreeNodeEventArgs)e).Node.Name,newPath);
							File.Delete(((AdvTreeNodeEventArgs)e).Node.Name);
							((AdvTreeNodeEventArgs)e).Node.Name = newPath;
						}
						else{
							MessageBoxEx.Show(mStrMan.GetString("NameExist"));
						}
					}
				}
				else{
					if(newParrent.Tag.ToString() == "D"){
						if(!Directory.Exists(newPath)){
							if(Directory.Exists(((AdvTreeNodeEventArgs)e).Node.Name)){
								DirectoryInfo di = new DirectoryInfo(((AdvTreeNodeEventArgs)e).Node.Name);
								di.MoveTo(newPath);
								rekPathSet(((AdvTreeNodeEventArgs)e).Node, ((AdvTreeNodeEventArgs)e).Node.Name, newPath);
							}
							else{
								// A group that has no folder yet, such as an unrenamed new group,
								// gets one created at the target.
								Directory.CreateDirectory(newPath);
							}
							((AdvTreeNodeEventArgs)e).Node.Name = newPath;
						}
						else{
							MessageBoxEx.Show(mStrMan.GetString("GroupeExist"));
						}
					}
				}
				AdvTListMakro.SelectedNode = ((AdvTreeNodeEventArgs)e).Node;
			}
			catch(Exception ex){Globals.AddError(ex);}
									
		}

		/// <summary>
		/// Renames the folder or file behind the selected node after an in-place edit. Empty text,
		/// unchanged text and edits during loading are ignored.
		/// </summary>
		private void AdvTListMakro_AfterCellEdit(object sender, CellEditEventArgs e)
		{
			try{
				string sNewText = e.NewText;
				Node n = AdvTListMakro.SelectedNode;
				if (n != null && !mIsLoad){
					if (null != sNewText && sNewText !=""){
						if(n.Text != sNewText){
							string newPath = AdvTListMakro.SelectedNode.Parent.Name + "\\" + sNewText;
							if(AdvTListMakro.SelectedNode.Tag.ToString() == "D"){
								if(!Directory.Exists(newPath)){
									// A group still showing the default new-group text has no
									// folder yet, so the folder is created instead of moved.
									if(n.Text == mStrMan.GetString("NeueGruppe")){
										Directory.CreateDirectory(newPath);
										}
									else{
										Directory.Move(n.Name, newPath);
										rekPathSet(n, n.Name, newPath);
										}
									AdvTListMakro.SelectedNode.Name = newPath;
								}
								else{
									MessageBoxEx.Show(mStrMan.GetString("GroupExist"));
								}
							}
							else{
								newPath += ".vma";
								if(!File.Exists(newPath)){
									try{
										File.Move(n.Name, newPath);
										n.Name = newPath;
									}
									catch{
										// If the move fails, any file already at the target is
										// removed.
										File.Delete(newPath);
									}
								}
								else{
									MessageBoxEx.Show(mStrMan.GetString("DataNameExist"));
								}
							}
						}
					}
				}
			}
			catch(Exception ex){Globals.AddError(ex);}
		}
		
		/// <summary>
		/// Resets the combo and the preview, then toggles the menus: a leaf enables delete and
		/// disables import and group actions, and a group does the reverse.
		/// </summary>
		private void AdvTListMakro_SelectedIndexChanged(object sender, EventArgs e)
		{			
			try{
				if(!mIsLoad){
					cboMakroTypes.SelectedIndex = -1;
					bv3dcVorschau.D3DModelCache.Clear(true);
					bv3dcVorschau.ClearRunningObjs();
					bv3dcVorschau.ShowD3DModel(new D3DSolidModel(),null,null,1.0f);
					// BeforeNodeSelect leaves mTree null when the previous node was a group, so a
					// fresh tree is supplied here.
					if (mTree == null)
						mTree = new NCTreeStructW();
					//only set when node is not a group
					if(AdvTListMakro.SelectedNode != null && AdvTListMakro.SelectedNode.Tag as string != "D"){
						bauteilLöschenToolStripMenuItem.Enabled = true;
						btnMenuDel.Enabled = true;
						bauteilImportierenToolStripMenuItem.Enabled = false;
						btnMacroImport.Enabled = false;
						gruppeToolStripMenuItem.Enabled = false;
						btnGroup.Enabled = false;
						string s = AdvTListMakro.SelectedNode.Name;

						if(!(AdvTListMakro.SelectedNode.Tag is NCTreeStructW))
						{
							// An old-format file is converted and deleted. A file still named .xml
							// is renamed to .vma on disk, and the node takes the new name.
							if (DOCUMENT.DeserializeObjekt(s) != null)
							{
								mTree = miDlg.GetTreeFromMakro(s);
								mTree.NODE_SetName(getName(s));
								System.IO.File.Delete(s);
							}
							else
							{
								// Loads into mTree, which BeforeNodeSelect normally left as a new
								// empty tree.
								mTree.LoadFromXML(s);
								if (s.IndexOf(".xml") > 0)
								{
									System.IO.File.Move(s, s.Substring(0, s.Length - 4) + ".vma");
									AdvTListMakro.SelectedNode.Name = s.Substring(0, s.Length - 4) + ".vma";
								}
							}
							AdvTListMakro.SelectedNode.Tag = mTree;
							mTree.NODE_SetAsCurrent(0);
						}
						else
						{
							mTree = AdvTListMakro.SelectedNode.Tag as NCTreeStructW;
						}
						mTree.NODE_SetAsCurrent(0);
						// Maps the root's machine number to its position in the type list, which
						// matches the combo's item order.
						cboMakroTypes.SelectedIndex = mTypeList.findName((int)mTree.NODE_GetMachineNumber());

						#region refpoint
						GetRefpointFromTree();
						#endregion

						// Draws the tree with its origin at zero and both view angles set to 19.
						bv3dcVorschau.ShowNcTree(mTree, new fXYZ(0, 0, 0), new VisualAngles(19, 19), 0f);
					}
					else{
						bauteilLöschenToolStripMenuItem.Enabled = false;
						btnMenuDel.Enabled = false;
						bauteilImportierenToolStripMenuItem.Enabled = true;
						btnMacroImport.Enabled = true;
						gruppeToolStripMenuItem.Enabled = true;
						btnGroup.Enabled = true;
					}
				}
				
			}
			catch(Exception ex){Globals.AddError(ex);}
		}



		/// <summary>
		/// Setzt den aktuellen RefPoint in den Tree des selektierten Makros
		/// </summary>
		private void SetRefpointFromTree()
		{
			// The preview point is stored times 100; for example, X = 1.5 is written as "150".
			// Nothing is written unless NODE_ClientSetAsCurrent(0) returns a positive value.
			mTree.NODE_SetAsCurrent(0);
			if (mTree.NODE_ClientSetAsCurrent(0) > 0)
			{
				VecXYZ rp = bv3dcVorschau.mRefPoint * 100;
				mTree.NODE_AttribSet("RefPointX", rp.X.ToString(), false);
				mTree.NODE_AttribSet("RefPointY", rp.Y.ToString(), false);
				mTree.NODE_AttribSet("RefPointZ", rp.Z.ToString(), false);
			}
		}


		/// <summary>
		/// Holt den eventuell im Makro gespeicherten RefPoint und setzt ihn im 3D-Fenster
		/// </summary>
		private void GetRefpointFromTree()
		{
			try
			{
				// Reverses the scaling of SetRefpointFromTree: "150" becomes 1.5. A missing
				// attribute reads as 0, so the point falls back to the origin.
				if (mTree != null)
				{
					mTree.NODE_SetAsCurrent(0);
					if (mTree.NODE_ClientSetAsCurrent(0) > 0)
					{
						mAktRefPoint = new VecXYZ();
						mAktRefPoint.X = GetAttibuteDouble(mTree, "RefPointX") * 0.01;
						mAktRefPoint.Y = GetAttibuteDouble(mTree, "RefPointY") * 0.01;
						mAktRefPoint.Z = GetAttibuteDouble(mTree, "RefPointZ") * 0.01;
						bv3dcVorschau.mRefPoint = mAktRefPoint;
						bv3dcVorschau.AddRefPointToTheRunnings();
					}
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}


		/// <summary>
		/// Returns 0 when the attribute is missing or the conversion throws; the exception is
		/// logged.
		/// </summary>
		internal static double GetAttibuteDouble(NCTreeStructW tree, string attName)
		{
			try
			{
				AttributeW tmpAtrib = tree.NODE_AttribGet(attName);

				if (tmpAtrib != null)
					return StringW.ConvertToDouble(tmpAtrib.cVal);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return 0;
		}

		/// <summary>
		/// Does not read its arguments, so FormClosing and btnUse call it with nulls to flush the
		/// current node.
		/// </summary>
		private void AdvTListMakro_BeforeNodeSelect(object sender, AdvTreeNodeCancelEventArgs e)
		{
			//letzter aktiver tree wird gesichert
			if (!mIsLoad && AdvTListMakro.SelectedNode != null)
			{
				mTree = AdvTListMakro.SelectedNode.Tag as NCTreeStructW;
				if (mTree != null)
				{
					mTree.NODE_SetAsCurrent(0);
					if (cboMakroTypes.Text != "")
						if (TypeChanged == true)
							mTree.NODE_SetMachineNumber(mTypeList.findMNr(cboMakroTypes.Text));
					
					#region refpoint
					SetRefpointFromTree();
					#endregion


					// A leaf still named .xml has its file deleted and its name switched to .vma.
					// Its content stays in Tag.
					if (AdvTListMakro.SelectedNode.Name.IndexOf(".xml") > 0)
					{
						System.IO.File.Delete(AdvTListMakro.SelectedNode.Name);
						AdvTListMakro.SelectedNode.Name = AdvTListMakro.SelectedNode.Name.Substring(0, AdvTListMakro.SelectedNode.Name.Length - 4) + ".vma";
					}

					AdvTListMakro.SelectedNode.Tag = mTree;
					// Starts the next selection with an empty tree, so SelectedIndexChanged loads
					// into a clean object.
					mTree = new NCTreeStructW();
				}
			}
		}

		/// <summary>
		/// Allows a drop only onto group nodes. "D".Equals does not throw when Tag is null.
		/// </summary>
		private void AdvTListMakro_BeforeNodeDrop(object sender, TreeDragDropEventArgs e){
			if(!"D".Equals(e.NewParentNode.Tag)){
				MessageBox.Show(mStrMan.GetString("WrongTurn"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
		}
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// "DIRECTORY" limits the deletion to group nodes.
		/// </summary>
		private void btnDelGroup_Click(object sender, EventArgs e){
			try{
				if(AdvTListMakro.SelectedNode != null)
					DelMakroOrGroup(AdvTListMakro.SelectedNode, "DIRECTORY",false);
			}
			catch(Exception ex){Globals.AddError(ex);}
		}
		/// <summary>
		/// Deletion is skipped for the root, which has no parent. Afterwards the selection moves to
		/// the parent group.
		/// </summary>
		private void btnMakroDel_Click(object sender, EventArgs e)
		{
			try{
				if (AdvTListMakro.SelectedNode == null)
					return;
				Node parentGruppe = AdvTListMakro.SelectedNode.Parent;
				if (parentGruppe == null)
					return;
				DelMakroOrGroup(AdvTListMakro.SelectedNode, "MAKRO",false);
				AdvTListMakro.SelectedNode = parentGruppe;
			}
			catch(Exception ex){Globals.AddError(ex);}
		}
		
		/// <summary>
		/// Passes the selected group's folder name, which is the last path segment, to the import
		/// dialog. The tree is then rebuilt from disk.
		/// </summary>
		private void brtMacroImport_Click(object sender, EventArgs e){
			try{
				using (MakroImportDlg dlg = new MakroImportDlg(mStrMan, mTypeList))
				{
					if(AdvTListMakro.SelectedNode != null && AdvTListMakro.SelectedNode.Tag.ToString() == "D")
					{
						string[] sList = AdvTListMakro.SelectedNode.Name.Split('\\');
						dlg.Group = sList[sList.Length - 1];
					}
					Node aktNode = AdvTListMakro.SelectedNode;
					dlg.ShowDialog();
					MakroAdministrateDlg_Load(null, null);
					AdvTListMakro.SelectedNode = aktNode;
					if (AdvTListMakro.SelectedNode != null)
						AdvTListMakro.SelectedNode.Expand();
				}
			}
			catch(Exception ex){Globals.AddError(ex);}
		}

		/// <summary>
		/// Adds the node without creating a folder; AfterCellEdit creates it when the group is
		/// renamed. A leaf selection puts the group under the root instead.
		/// </summary>
		private void btnNewGroup_Click(object sender, EventArgs e){
			try{
				if(AdvTListMakro.SelectedNode == null)
					return;
				Node newDir = new Node(mStrMan.GetString("NeueGruppe"));
				newDir.Tag = "D";
				newDir.Image = new Bitmap(Resources.folder.ToBitmap(), new Size(16, 16));
				if(AdvTListMakro.SelectedNode.Tag.ToString() != "D")
				{
					AdvTListMakro.Nodes[0].Nodes.Add(newDir);
				}
				else
				{
					AdvTListMakro.SelectedNode.Nodes.Add(newDir);
				}
				AdvTListMakro.Nodes.Sort();
				AdvTListMakro.RefreshItems();
				AdvTListMakro.SelectedNode = newDir;
			}
			catch(Exception ex){Globals.AddError(ex);}

		}

		/// <summary>
		/// Chooses the first free name, such as Makro3.xml when Makro1.xml and Makro2.xml already
		/// exist, and lets the native export write to it.
		/// </summary>
		private void bntOfflineKatCadenas_Click(object sender, EventArgs e){

			try{
				string kpfadLast = dPath + mStrMan.GetString("lastImport") + "\\";
				if(!Directory.Exists(kpfadLast))
					Directory.CreateDirectory(kpfadLast);
				string kpath = kpfadLast + "\\" + "Makro";
				int index = 1;
				while(File.Exists(kpath + index.ToString() + ".xml")){index++;}
				kpath = kpath + index.ToString() + ".xml";

				DirectExportCall(kpath);
				DOCUMENT doc = DOCUMENT.DeserializeObjekt(kpath);

				// The first basis-macro section found names the file, so the export is renamed
				// after its style name.
				for (int i = 0; i < doc.MODEL_SECTION.Length; i++)
				{
					CNOI_BasisMacro basisMakro = doc.MODEL_SECTION[i] as CNOI_BasisMacro;
					if (basisMakro != null)
					{
						File.Copy(kpath, kpfadLast + basisMakro.BASIS_MACRO_STYLE.name + ".xml");
						File.Delete(kpath);
						break;
					}
				}
				// Rebuilds the tree so the new .xml file appears. It is converted when it is first
				// selected.
				MakroAdministrateDlg_Load(null, null);	
			}
			catch(Exception ex){Globals.AddError(ex);}
		}

		/// <summary>
		/// Opens the online catalog page in the default browser.
		/// </summary>
		private void btnOnlineKatCadenas_Click(object sender, EventArgs e){
			System.Diagnostics.Process.Start("http://materio.partcommunity.com/portal/portal/materio");

		}

		/// <summary>
		/// Copies the selected macro file to a path the user picks. For a group, File.Exists fails
		/// on the folder path, so the message is shown instead.
		/// </summary>
		private void btnSaveAs_Click(object sender, EventArgs e){
			try{
				if (AdvTListMakro.SelectedNode == null)
					return;
				string srcPath = AdvTListMakro.SelectedNode.Name;
				
				if(File.Exists(srcPath)){
					SaveFileDialog saveFileDialog1 = new SaveFileDialog();
					saveFileDialog1.ShowHelp = true;
					saveFileDialog1.InitialDirectory = dPath;
					saveFileDialog1.DefaultExt = "vma";
					saveFileDialog1.Filter = "vel files (*.vma)|*.vma";
					saveFileDialog1.FileName = AdvTListMakro.SelectedNode.Text;
					if (DialogResult.OK == saveFileDialog1.ShowDialog()){ 
						string dstPath = saveFileDialog1.FileName;
						if(File.Exists(dstPath)){
							if (MessageBox.Show(
								mStrMan.GetString("DataNameExist") + " " + mStrMan.GetString("Visk-Ueber"),"", 
								MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk) == DialogResult.No)
							{
								// When the user declines overwriting, "_" is added before .vma
								// until the name is free: "Teil.vma" becomes "Teil_.vma", then
								// "Teil__.vma".
								while (File.Exists(dstPath)){
									dstPath = dstPath.Substring(0, dstPath.IndexOf(".vma"));
									dstPath += "_.vma";
								}
							}
						}
						File.Copy(srcPath, dstPath,true);
					}
				}
				else{
					MessageBoxEx.Show(mStrMan.GetString("GewBauteilAusw"));
				}

			}
			catch(Exception ex){Globals.AddError(ex);}
		}

		private void btiXSLT_Click(object sender, EventArgs e){

			try{
				// Opens the XSLT input dialog modally; nothing is read back from it.
				MakroXSLTInputDlg dlg = new MakroXSLTInputDlg(mStrMan);
				dlg.ShowDialog();
			}
			catch(Exception ex){Globals.AddError(ex);}
		}

		/// <summary>
		/// Only a leaf with a loaded tree can be used; groups and empty selections show a message.
		/// </summary>
		private void btnUse_Click(object sender, EventArgs e)
		{
			if (mTree == null || AdvTListMakro.SelectedNode == null || "D".Equals(AdvTListMakro.SelectedNode.Tag))
			{
				MessageBox.Show(mStrMan.GetString("UseAMakro"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			AdvTListMakro_BeforeNodeSelect(null, null);
			// BeforeNodeSelect left mTree empty, so reloading from the node's Tag is needed, or an
			// empty tree would be returned.
			AdvTListMakro_SelectedIndexChanged(null, null);

			#region refpoint
			SetRefpointFromTree();
			#endregion

			mReturnTree = mTree;
			mObjs = MObjCollection.Clone(bv3dcVorschau.D3DModelCache.objCollection);
			mLastIndex = AdvTListMakro.SelectedIndex;
			// Passing the button as sender lets FormClosing keep ReturnTree, because the button's
			// name is "btnUse".
			MakroAdministrateDlg_FormClosing(sender, new FormClosingEventArgs(CloseReason.MdiFormClosing, true));
		}
		#endregion

		/// <summary>
		/// Only flags the change; the machine number is written when the selection next moves.
		/// </summary>
		private void cboMakroTypes_SelectedIndexChanged(object sender, EventArgs e){
			TypeChanged = true;
		}

		#region function
		/// <summary>
		/// Deletes a loaded macro or a group after asking the user. It always removes the selected
		/// node, so callers pass SelectedNode as n.
		/// </summary>
		private void DelMakroOrGroup(Node n, string objektName, bool isKey){
			try{
				if(n.Tag is NCTreeStructW && (objektName.ToUpper() == "MAKRO" || isKey)){
					if (MessageBoxEx.Show(mStrMan.GetString("MakroDel"),"", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						File.Delete(n.Name);
						AdvTListMakro.SelectedNode.Remove();
					}
				}
				else if(n.Tag.ToString()== "D" && (objektName.ToUpper() == "DIRECTORY" || isKey)){
					if (MessageBoxEx.Show(mStrMan.GetString("MakroGroupDel"), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						FolderContents(n.Name);
						AdvTListMakro.SelectedNode.Remove();
					}
				}
				
			}
			catch(Exception ex){Globals.AddError(ex);}
		}
		
		/// <summary>
		/// Deletes depth-first: files, then subfolders, then the folder itself, because
		/// Directory.Delete needs an empty folder.
		/// </summary>
		private void FolderContents(string folderPath){

			string[] FileList =  Directory.GetFiles(folderPath);
			string[] DirList = Directory.GetDirectories(folderPath);

			foreach(string file in FileList){
				File.Delete(file);
			}

			foreach (string folder in DirList){
				FolderContents(folder);
			}
			Directory.Delete(folderPath);
		}

		/// <summary>
		/// Keeps the last path segment up to its first dot: "...\A\Teil.vma" gives "Teil", and
		/// "...\Grp\" with a trailing separator gives "Grp".
		/// </summary>
		private static string getName(string p)
		{
			string[] s = p.Split('\\');
			if(s[s.Length - 1] == string.Empty)
				return s[s.Length - 2].Split('.')[0];
			return s[s.Length - 1].Split('.')[0];
		}

		/// <summary>
		/// Replaces the leading oldPath in the names of all nodes below n with newPath.
		/// </summary>
		private static void rekPathSet(Node n, string oldPath, string newPath)
		{
			foreach (Node node in n.Nodes)
			{
				// For example, with oldPath "...\A" and newPath "...\B", the name "...\A\x.vma"
				// becomes "...\B\x.vma".
				if (node.Name != null && node.Name.StartsWith(oldPath))
					node.Name = newPath + node.Name.Substring(oldPath.Length);
				rekPathSet(node, oldPath, newPath);
			}
		}

		/// <summary>
		/// Macros vom Makroverzeichnis in diesen Baum einlesen
		/// </summary>
		/// <param name="di">Makroverzeichnis</param>
		public static void LoadADVTree(DirectoryInfo di, Node n){
			try{
				foreach(FileInfo f in di.GetFiles("*.vma"))
				{
					Node newNode = new Node(f.Name.Split('.')[0]);
					newNode.Name = f.FullName;
					newNode.Image = Resources.doc.ToBitmap();
					n.Nodes.Add(newNode);
				}
				//wenn makro im altem Format vorhanden
				foreach (FileInfo f in di.GetFiles("*.xml"))
				{
					Node newNode = new Node(f.Name.Split('.')[0]);
					newNode.Name = f.FullName;
					newNode.Image = Resources.doc.ToBitmap();
					n.Nodes.Add(newNode);
				}
				foreach(DirectoryInfo d in di.GetDirectories())
				{
					Node newNode = new Node(d.Name);
					newNode.Name = d.FullName;
					newNode.Tag = "D";
					newNode.Image = new Bitmap(Resources.folder.ToBitmap(), new Size(16, 16));
					n.Nodes.Add(newNode);
					LoadADVTree(d, newNode);
				}
			}
			catch(Exception ex){Globals.AddError(ex);}
		}
		#endregion

		private void AdvTListMakro_BeforeCellEdit(object sender, CellEditEventArgs e)
		{
			// Shows the "celledit" message before an edit starts.
			MessageBox.Show(mStrMan.GetString("celledit"));
		}
	} // class
} // namespace
