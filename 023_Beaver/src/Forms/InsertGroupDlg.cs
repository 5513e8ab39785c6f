/*
 * Browses folders in a list view that shows subfolders plus the group files for the chosen group
 * type. When a file is picked, it loads that file into an NC tree and previews it in a 3D view
 * control. The constructor shows the parent's element path, falling back to C:\, and then the path
 * stored in defaultValues; closing the dialog writes the shown path back there. Activating a
 * folder navigates into it and appends it to folderCol, which the Back toolbar button unwinds.
 * ReplaceComponents copies the view's reference point and object collection, which the public
 * properties hand out.
 */
using DevComponents.DotNetBar;

using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms
{
	/// <summary>
	/// Summary description for InsertGroupDlg.
	/// </summary>
	public class InsertGroupDlg : ComponentProcessingBaseDlg
	{
		///<summary>The types of group which can be inserted</summary>
		readonly private eGroupTyp mInsertTyp;

		/// <summary>
		/// Static, so it is shared by every instance of the dialog for the life of the process. It
		/// is set from the Pointoftouching dialog's messageAgain, and while it is true that dialog
		/// is not shown again after a file is chosen.
		/// </summary>
		private static bool mbShowMessage;

		///<summary>ListOfFolders which are visited</summary> 
		private System.Collections.Specialized.StringCollection folderCol;

		///<summary>ElementPath from the structure item</summary> 
		private string mElementPath;

		/// <summary>
		/// Holds the first three characters of the last path given to PaintListView, e.g. "D:\\"
		/// for "D:\\Data\\Walls". GetLogicalDrives puts it into the combo box text when the form
		/// loads.
		/// </summary>
		private string mRootRemember = "";

		///<summary>The NC-Tree of the choosed group</summary> 
		private MCppLink.NCTreeStructW mNcTree;

		/// <summary>
		/// GetRefpointFromTree writes into this same instance, and the same reference is given to
		/// the 3D control. ReplaceComponents later replaces it with the control's own point.
		/// </summary>
		VecXYZ mRefPoint = new VecXYZ();
		/// <summary>
		/// Stays null until ReplaceComponents runs; groupObjs returns a clone of it.
		/// </summary>
		BeaverDll.View3D.XModel.MObjCollection mGroupObjs;
		#region controls in UI dialog
		private System.Windows.Forms.ListView lwFilesAndFolders;
		private System.Windows.Forms.ImageList ilSmall;
		private System.Windows.Forms.ImageList ilLarge;
		private System.Windows.Forms.ImageList ilButton;
		private System.Windows.Forms.ContextMenu contextMenuAnsicht;
		private System.Windows.Forms.MenuItem cmenuItemSymbol_gr;
		private System.Windows.Forms.MenuItem cmenuItemSymbol_kl;
		private System.Windows.Forms.MenuItem cmenuItemListe;
		private System.Windows.Forms.MenuItem cmenuItemDetails;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolBar toolBarOptionen;
		private System.Windows.Forms.ToolBarButton toolBarBtnBack;
		private System.Windows.Forms.ToolBarButton toolBarBtnView;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Cycle counter for the view toolbar button. It runs 1 to 4 and is reset to 0 after the
		/// fourth step.
		/// </summary>
		private int i;
		private BeaverView3DCrtl.BeaverView3DControl beaverView3DControl1;
		private System.Windows.Forms.Label labelWait;
		private System.Windows.Forms.Label labelBorder3DM;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxPath;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCurrentPath;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree01;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree02;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree03;
		private System.Windows.Forms.ToolBarButton toolBarBtnGoTo;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree04;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree05;
		private System.Windows.Forms.ToolBarButton toolBarBtnFree06;
		private System.Windows.Forms.ToolBarButton toolBarBtnDefPath;

		/// <summary>
		/// Constructor
		/// </summary>
		public InsertGroupDlg()
		{
		}

		/// <summary>
		/// Designer components must exist before the list view is filled, so InitializeComponent
		/// runs first. The element path is taken from the parent before the first PaintListView
		/// call, which uses it.
		/// </summary>
		public InsertGroupDlg(eGroupTyp insertTyp, MDIParent parent	)
			: base	(parent, null)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.mInsertTyp = insertTyp ;
			this.mElementPath = parent.elementPath;

			this.folderCol = new System.Collections.Specialized.StringCollection();

			//Create the headers and fill the listview
			CreateHeadersAndFillListView ();
			// PaintListView returns false on any caught exception. If neither the element path nor
			// C:\ can be listed, construction fails with an exception.
			if (!PaintListView (mElementPath))
			{
				if (!PaintListView("C:\\"))
				{
					throw new Exception ("Error No Drive C: found!!");
				}
			}
			// This entry sits at index 0 of the history, and Back only removes entries while more
			// than one remain, so it is never removed. It is the target Back falls back to.
			folderCol.Add("C:\\");

			try
			{
				// The path remembered from the last closed dialog overrides the element path just
				// shown.
				textBoxCurrentPath.Text = defaultValues.mInsertGroupDlg .mElePath;
				try	   //falls Pfad nicht existiert
				{
					PaintListView (textBoxCurrentPath.Text);
				}
				catch //Fehler abfangen und Graph.Pfad setzen
				{
					textBoxCurrentPath.Text = this.mElementPath;
					PaintListView (this.mElementPath);
				}
			}
			catch(Exception e)
			{
				Globals.AddError (e);
			}
		}

		/// <summary>
		/// Returns the tree from the most recent file load itself, not a copy; it is null until a
		/// file has been loaded.
		/// </summary>
		public MCppLink.NCTreeStructW ncTreeRef
		{
			get { return mNcTree; }
		}

		/// <summary>
		/// Returns a copy, so a caller cannot change the point that is shared with the 3D control.
		/// </summary>
		public VecXYZ handlePoint
		{
			get
			{
				if (mRefPoint == null)
					return null;
				return new VecXYZ (mRefPoint);
			}
		}

		/// <summary>
		/// Clones on every read, so callers get a separate collection each time.
		/// </summary>
		public BeaverDll.View3D.XModel.MObjCollection groupObjs
		{
			get 
			{
				return BeaverDll.View3D.XModel.MObjCollection.Clone (mGroupObjs);
			}
		}



		#region replace actual 3D-Objekts
		/// <summary>
		/// Takes the 3D control's current reference point by reference and a clone of its model
		/// cache collection. ncTreeRef, handlePoint and groupObjs then reflect the view as it was
		/// at this call.
		/// </summary>
		protected override void ReplaceComponents()
		{
			mRefPoint = beaverView3DControl1.mRefPoint;
			BeaverDll.View3D.XModel.MObjCollection tempCol = beaverView3DControl1.D3DModelCache.objCollection;
			mGroupObjs = BeaverDll.View3D.XModel.MObjCollection.Clone (tempCol);
		}
		#endregion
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertGroupDlg));
			this.lwFilesAndFolders = new System.Windows.Forms.ListView();
			this.ilLarge = new System.Windows.Forms.ImageList(this.components);
			this.ilSmall = new System.Windows.Forms.ImageList(this.components);
			this.labelBorder3DM = new System.Windows.Forms.Label();
			this.ilButton = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuAnsicht = new System.Windows.Forms.ContextMenu();
			this.cmenuItemSymbol_gr = new System.Windows.Forms.MenuItem();
			this.cmenuItemSymbol_kl = new System.Windows.Forms.MenuItem();
			this.cmenuItemListe = new System.Windows.Forms.MenuItem();
			this.cmenuItemDetails = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolBarOptionen = new System.Windows.Forms.ToolBar();
			this.toolBarBtnBack = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree01 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnView = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree02 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree03 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree04 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree05 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnGoTo = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnFree06 = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnDefPath = new System.Windows.Forms.ToolBarButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.beaverView3DControl1 = new BeaverView3DCrtl.BeaverView3DControl();
			this.labelWait = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxPath = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxCurrentPath = new System.Windows.Forms.TextBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lwFilesAndFolders
			// 
			resources.ApplyResources(this.lwFilesAndFolders, "lwFilesAndFolders");
			this.lwFilesAndFolders.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lwFilesAndFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lwFilesAndFolders.LargeImageList = this.ilLarge;
			this.lwFilesAndFolders.Name = "lwFilesAndFolders";
			this.lwFilesAndFolders.SmallImageList = this.ilSmall;
			this.lwFilesAndFolders.UseCompatibleStateImageBehavior = false;
			this.lwFilesAndFolders.View = System.Windows.Forms.View.Details;
			this.lwFilesAndFolders.ItemActivate += new System.EventHandler(this.lwFilesAndFolders_ItemActivate);
			this.lwFilesAndFolders.Click += new System.EventHandler(this.lwFilesAndFolders_Click);
			this.lwFilesAndFolders.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lwFilesAndFolders_KeyUp);
			// 
			// ilLarge
			// 
			this.ilLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLarge.ImageStream")));
			this.ilLarge.TransparentColor = System.Drawing.Color.Transparent;
			this.ilLarge.Images.SetKeyName(0, "");
			this.ilLarge.Images.SetKeyName(1, "");
			// 
			// ilSmall
			// 
			this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
			this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
			this.ilSmall.Images.SetKeyName(0, "");
			this.ilSmall.Images.SetKeyName(1, "");
			// 
			// labelBorder3DM
			// 
			this.labelBorder3DM.BackColor = System.Drawing.Color.White;
			this.labelBorder3DM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelBorder3DM, "labelBorder3DM");
			this.labelBorder3DM.Name = "labelBorder3DM";
			// 
			// ilButton
			// 
			this.ilButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilButton.ImageStream")));
			this.ilButton.TransparentColor = System.Drawing.Color.Transparent;
			this.ilButton.Images.SetKeyName(0, "");
			this.ilButton.Images.SetKeyName(1, "");
			this.ilButton.Images.SetKeyName(2, "");
			this.ilButton.Images.SetKeyName(3, "");
			// 
			// contextMenuAnsicht
			// 
			this.contextMenuAnsicht.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								this.cmenuItemSymbol_gr,
																								this.cmenuItemSymbol_kl,
																								this.cmenuItemListe,
																								this.cmenuItemDetails});
			// 
			// cmenuItemSymbol_gr
			// 
			this.cmenuItemSymbol_gr.Index = 0;
			resources.ApplyResources(this.cmenuItemSymbol_gr, "cmenuItemSymbol_gr");
			this.cmenuItemSymbol_gr.Click += new System.EventHandler(this.cmenuItemSymbol_gr_Click);
			// 
			// cmenuItemSymbol_kl
			// 
			this.cmenuItemSymbol_kl.Index = 1;
			resources.ApplyResources(this.cmenuItemSymbol_kl, "cmenuItemSymbol_kl");
			this.cmenuItemSymbol_kl.Click += new System.EventHandler(this.cmenuItemSymbol_kl_Click);
			// 
			// cmenuItemListe
			// 
			this.cmenuItemListe.Index = 2;
			resources.ApplyResources(this.cmenuItemListe, "cmenuItemListe");
			this.cmenuItemListe.Click += new System.EventHandler(this.cmenuItemListe_Click);
			// 
			// cmenuItemDetails
			// 
			this.cmenuItemDetails.Checked = true;
			this.cmenuItemDetails.DefaultItem = true;
			this.cmenuItemDetails.Index = 3;
			resources.ApplyResources(this.cmenuItemDetails, "cmenuItemDetails");
			this.cmenuItemDetails.Click += new System.EventHandler(this.cmenuItemDetails_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.toolBarOptionen);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// toolBarOptionen
			// 
			resources.ApplyResources(this.toolBarOptionen, "toolBarOptionen");
			this.toolBarOptionen.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																								this.toolBarBtnBack,
																								this.toolBarBtnFree01,
																								this.toolBarBtnView,
																								this.toolBarBtnFree02,
																								this.toolBarBtnFree03,
																								this.toolBarBtnFree04,
																								this.toolBarBtnFree05,
																								this.toolBarBtnGoTo,
																								this.toolBarBtnFree06,
																								this.toolBarBtnDefPath});
			this.toolBarOptionen.Divider = false;
			this.toolBarOptionen.ImageList = this.ilButton;
			this.toolBarOptionen.Name = "toolBarOptionen";
			this.toolBarOptionen.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarOptionen_ButtonClick);
			// 
			// toolBarBtnBack
			// 
			resources.ApplyResources(this.toolBarBtnBack, "toolBarBtnBack");
			this.toolBarBtnBack.Name = "toolBarBtnBack";
			// 
			// toolBarBtnFree01
			// 
			this.toolBarBtnFree01.Name = "toolBarBtnFree01";
			this.toolBarBtnFree01.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnView
			// 
			this.toolBarBtnView.DropDownMenu = this.contextMenuAnsicht;
			resources.ApplyResources(this.toolBarBtnView, "toolBarBtnView");
			this.toolBarBtnView.Name = "toolBarBtnView";
			this.toolBarBtnView.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			// 
			// toolBarBtnFree02
			// 
			this.toolBarBtnFree02.Name = "toolBarBtnFree02";
			this.toolBarBtnFree02.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnFree03
			// 
			this.toolBarBtnFree03.Name = "toolBarBtnFree03";
			this.toolBarBtnFree03.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnFree04
			// 
			this.toolBarBtnFree04.Name = "toolBarBtnFree04";
			this.toolBarBtnFree04.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnFree05
			// 
			this.toolBarBtnFree05.Name = "toolBarBtnFree05";
			this.toolBarBtnFree05.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnGoTo
			// 
			resources.ApplyResources(this.toolBarBtnGoTo, "toolBarBtnGoTo");
			this.toolBarBtnGoTo.Name = "toolBarBtnGoTo";
			// 
			// toolBarBtnFree06
			// 
			this.toolBarBtnFree06.Name = "toolBarBtnFree06";
			this.toolBarBtnFree06.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarBtnDefPath
			// 
			resources.ApplyResources(this.toolBarBtnDefPath, "toolBarBtnDefPath");
			this.toolBarBtnDefPath.Name = "toolBarBtnDefPath";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.backColorD3D = System.Drawing.Color.AliceBlue;
			this.beaverView3DControl1.command = null;
			this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.Perspective2;
			this.beaverView3DControl1.IsCalledFromDormebex = false;
			this.beaverView3DControl1.Name = "beaverView3DControl1";
			this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
			this.beaverView3DControl1.ShowContextMenu = true;
			this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
			this.beaverView3DControl1.zoomFactor = 1F;
			// 
			// labelWait
			// 
			this.labelWait.BackColor = System.Drawing.SystemColors.Control;
			this.labelWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelWait, "labelWait");
			this.labelWait.ForeColor = System.Drawing.Color.Black;
			this.labelWait.Name = "labelWait";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// comboBoxPath
			// 
			resources.ApplyResources(this.comboBoxPath, "comboBoxPath");
			this.comboBoxPath.Name = "comboBoxPath";
			this.comboBoxPath.SelectedIndexChanged += new System.EventHandler(this.comboBoxPath_SelectedIndexChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textBoxCurrentPath
			// 
			this.textBoxCurrentPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.textBoxCurrentPath, "textBoxCurrentPath");
			this.textBoxCurrentPath.Name = "textBoxCurrentPath";
			// 
			// InsertGroupDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.textBoxCurrentPath);
			this.Controls.Add(this.comboBoxPath);
			this.Controls.Add(this.labelWait);
			this.Controls.Add(this.lwFilesAndFolders);
			this.Controls.Add(this.beaverView3DControl1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelBorder3DM);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Name = "InsertGroupDlg";
			this.ShowInTaskbar = false;
			this.Closed += new System.EventHandler(this.InsertGroupDlg_Closed);
			this.Load += new System.EventHandler(this.InsertGroupDlg_Load);
			this.SizeChanged += new System.EventHandler(this.InsertGroupDlg_SizeChanged);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.labelBorder3DM, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.lwFilesAndFolders, 0);
			this.Controls.SetChildIndex(this.labelWait, 0);
			this.Controls.SetChildIndex(this.comboBoxPath, 0);
			this.Controls.SetChildIndex(this.textBoxCurrentPath, 0);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// create the Logical drives
		/// </summary>
		private void InsertGroupDlg_Load(object sender, System.EventArgs e)
		{
			// Fills the drive combo box on load.
			GetLogicalDrives();
		}

		/// <summary>
		/// Method for determining the Logical Drives
		/// </summary>
		private void GetLogicalDrives()
		{
			try
			{ 
				string[] drives = Directory.GetLogicalDrives();
				// The drive prefix is placed in the combo text before the drive list is added.
				comboBoxPath.Text = mRootRemember;			
				foreach(string s in drives)
				{
					comboBoxPath.Items.Add (s);   
				}
			}
			catch (IOException ex)
			{
				Globals.AddError (ex);
				System.Console.WriteLine("An I/O error occurs.");
			}
			catch(System.Security.SecurityException se)
			{
				Globals.AddError (se);
				System.Console.WriteLine("The caller does not have the required permission.");
			}
		}

		/// <summary>
		/// Erzeugt die Listview
		/// </summary>
		private void CreateHeadersAndFillListView ()
		{
			//add the headers
			ColumnHeader header;
			// Column order Name, size, date matches the order in which PaintListView adds sub
			// items. The header texts are looked up by key in the parent's string manager.
			header = new ColumnHeader ();
			header.Text = mMdiParent.StrMan.FindStringByKey ("Name");
			header.Width = 170;
			lwFilesAndFolders.Columns.Add (header);	
			header = new ColumnHeader ();
			header.Text = mMdiParent.StrMan.FindStringByKey ("Groesse");
			header.Width = 60;
			lwFilesAndFolders.Columns.Add (header);	
			header = new ColumnHeader ();
			header.Text = mMdiParent.StrMan.FindStringByKey ("Geaendert-Am");
			header.Width = 120;
			lwFilesAndFolders.Columns.Add (header);	
		}

		/// <summary>
		/// Method for determing the refpoint of a group
		/// </summary>
		private void GetRefpointFromTree ()
		{
			try
			{
				// Node 0 is made current, then its first client node. Only if that returns a
				// positive value are the three RefPoint attributes read, each scaled by 0.01, so a
				// stored 12500 becomes 125.0. Otherwise mRefPoint keeps its previous values.
				mNcTree.NODE_SetAsCurrent (0);
				if (mNcTree.NODE_ClientSetAsCurrent (0) > 0)
				{
					mRefPoint.X = TreeCNC.GetAttibuteDouble (mNcTree, "RefPointX")*0.01; 
					mRefPoint.Y = TreeCNC.GetAttibuteDouble (mNcTree, "RefPointY")*0.01; 
					mRefPoint.Z = TreeCNC.GetAttibuteDouble (mNcTree, "RefPointZ")*0.01;
				}
			}
			catch(Exception ex)
			{
				  // If an exception interrupts the reads, it is logged and the point may hold a
				  // mix of new and old coordinates.
				  Globals.AddError (ex);
			}
		}

		/// <summary>
		/// Method for determing the SrcPlaneMatrix of a group
		/// </summary>
		public Matrix43 GetSrcPlaneMatrixFromTree ()
		{
			try
			{
				// Node 2 carries the attribute "M", whose text value ProjectData turns into the
				// matrix.
				mNcTree.NODE_SetAsCurrent (2);
				return (Matrix43)ProjectData.GetObjectFromDataString(mNcTree.NODE_AttribGet ("M").cVal);
			}
			catch(Exception ex)
			{
				Globals.AddError (ex);
				// On any failure the error is logged and a default-constructed Matrix43 is
				// returned instead.
				return new Matrix43();
			}
		}
		/// <summary>
		/// Eventhandler for double-Click on the ListItems
		/// </summary>
		private void lwFilesAndFolders_ItemActivate(object sender, System.EventArgs e)
		{
			// ImageIndex 0 marks folders and 1 marks files, as set in PaintListView. The Tag holds
			// the full path.
			ListView tempList = (ListView)sender;
			string path = tempList.SelectedItems[0].Tag.ToString();
			if (tempList.SelectedItems[0].ImageIndex != 0)
			{
				try
				{
					this.labelWait.Visible = true;
					labelWait.Refresh();

					// Activation loads the tree with flag true and shows it at level 1, while a
					// single click uses false and level 0.
					mNcTree = new MCppLink.NCTreeStructW (true);
					if (mNcTree.LoadFromXML(path))
					{
						GetRefpointFromTree();

						ProjectData.SetBoringGenLevel_Scheme(mNcTree);

						beaverView3DControl1.mRefPoint = mRefPoint; 
						beaverView3DControl1.showRefPointMenuItem = true;
						beaverView3DControl1.ShowNcTree (mNcTree,null,null,1);
					}
					this.labelWait.Visible = false;
				}
				catch(Exception ex)
				{
					Globals.AddError(ex);
					return;
				}
			}
			else
			{
				// Entering a folder appends it to the history that the Back button walks.
				PaintListView (path);
				folderCol.Add (path);
			}

			// The extension runs from the last dot, e.g. "C:\\g\\wall.vel" gives ".vel". The
			// comparison is case-sensitive, so ".VEL" does not trigger the dialog.
			int index = path.LastIndexOf(".");
			if (index > 0)
			{
				string ext = path.Remove(0, index);
				if (ext == ".vel"	||	//Element
					ext == ".vma"	||	//Veranda
					ext == ".vbs"	||	//Objekt
					ext == ".vst"    )	//Geschoss
				{
					//Hier wird nur Häkchen gesetzt !
					if (mbShowMessage == false)
					{
						// The dialog is disposed by the using block after its messageAgain flag is
						// read.
						using (Pointoftouching dlg = new Pointoftouching ())
						{
							dlg.ShowDialog ();
							mbShowMessage = dlg.messageAgain;
						}
					}
				}
			}
		}

		/// <summary>
		/// Eventhandler for single-Click on the ListItems
		/// </summary>
		private void lwFilesAndFolders_Click(object sender, System.EventArgs e)
		{
			// A click that leaves no item selected does nothing.
			ListView tempList = (ListView)sender;
			if (tempList.SelectedItems.Count == 0)
				return;
			// A single click only previews files; clicking a folder loads nothing and does not
			// navigate.
			string path = tempList.SelectedItems[0].Tag.ToString();
			if (tempList.SelectedItems[0].ImageIndex != 0)
			{
				try
				{
					this.labelWait.Visible = true;
					this.labelWait.Refresh ();
	
					this.mNcTree = new MCppLink.NCTreeStructW (false);
					if (mNcTree.LoadFromXML(path))
					{
						GetRefpointFromTree();
						ProjectData.SetBoringGenLevel_Scheme(mNcTree);
						beaverView3DControl1.mRefPoint = mRefPoint; 

						// Unlike activation and key-up, the click path also calls
						// AddRefPointToTheRunnings on the control before the tree is shown.
						beaverView3DControl1.AddRefPointToTheRunnings();
						beaverView3DControl1.showRefPointMenuItem = true;
						beaverView3DControl1.ShowNcTree (mNcTree,null, null,0);
					}
					this.labelWait.Visible = false;
				}
				catch(Exception ex)
				{
					Globals.AddError(ex);
					return;
				}
			}

			int index = path.LastIndexOf(".");
			if (index > 0)
			{
				string ext = path.Remove(0, index);
				if (ext == ".vel"	||	//Element
					ext == ".vma"	||	//Veranda
					ext == ".vbs"	||	//Objekt
					ext == ".vst"    )	//Geschoss
				{
					//Hier wird nur Häkchen gesetzt !
					if (mbShowMessage == false)
					{
						using (Pointoftouching dlg = new Pointoftouching ())
						{
							dlg.ShowDialog ();
							mbShowMessage = dlg.messageAgain;
						}
					}
				}
			}
		}
		/// <summary> 
		/// create the ListView
		/// </summary>
		/// <param name="root">path which have to create the list</param>
		private bool PaintListView (string root)
		{
			ListViewItem item;
			ListViewItem.ListViewSubItem lwSubItem;
			try
			{
				// Remove(3, len-3) keeps the first three characters, so "D:\\Data" gives "D:\\". A
				// root shorter than three characters, including the empty string, makes Remove
				// throw, and the catch turns that into a false return.
				string rootRemember = root ;
				int len = rootRemember.Length ;
				rootRemember = rootRemember.Remove (3, len-3);
				mRootRemember = rootRemember;
			

				if (root.CompareTo("") == 0)
				{
					return false;
				}
				
				//Pfadangaben
				DirectoryInfo dirinfo = new DirectoryInfo(root );
				DirectoryInfo[] direcotrys = dirinfo.GetDirectories();
				FileInfo[] fileInfos;
				// Element groups and any unlisted type show .vel and .vma files, build sections
				// show .vbs, and storeys show .vst.
				switch (this.mInsertTyp )
				{
					case eGroupTyp.elementGroup:
					{
						FileInfo[] fileInfos1 = dirinfo.GetFiles("*.vel"); //Element
						FileInfo[] fileInfos2 = dirinfo.GetFiles("*.vma"); //Veranda
						//Now join both Arrays
						fileInfos = new FileInfo [fileInfos1.Length+fileInfos2.Length];
						int j= 0;
						for (int i=0; i<fileInfos1.Length; i++)
						{
							fileInfos[j++] = fileInfos1[i];
						}
						for (int i=0; i<fileInfos2.Length; i++)
						{
							fileInfos[j++] = fileInfos2[i];
						}
						break;
					}
					case eGroupTyp.buildSection:
						fileInfos = dirinfo.GetFiles("*.vbs"); //Objekt
						break;
					case eGroupTyp.storey:
						fileInfos = dirinfo.GetFiles("*.vst"); //Geschoss
						break;
					default:
					{
						FileInfo[] fileInfos1 = dirinfo.GetFiles("*.vel"); //Element
						FileInfo[] fileInfos2 = dirinfo.GetFiles("*.vma"); //Veranda
						//Now join both Arrays
						fileInfos = new FileInfo [fileInfos1.Length+fileInfos2.Length];
						int j= 0;
						for (int i=0; i<fileInfos1.Length; i++)
						{
							fileInfos[j++] = fileInfos1[i];
						}
						for (int i=0; i<fileInfos2.Length; i++)
						{
							fileInfos[j++] = fileInfos2[i];
						}
						break;
					}
				}

				// Clearing happens only after the folder has been read, so a folder that cannot be
				// read leaves the old listing and path text in place.
				lwFilesAndFolders.Items.Clear ();
				textBoxCurrentPath.Text = root;


				//Create ListView
				this.lwFilesAndFolders.BeginUpdate ();
				// Folders are listed before files, with image 0, an empty size column and the last
				// access time as the date.
				foreach (DirectoryInfo act in direcotrys)
				{
					item = new ListViewItem ();
					item.Text = act.Name;
					item.ImageIndex = 0;
					item.Tag = act.FullName;
					//Just null Size for Folders
					lwSubItem = new ListViewItem.ListViewSubItem ();
					lwSubItem.Text = "";
					item.SubItems.Add (lwSubItem);
					//Datum des Ordner
					lwSubItem = new ListViewItem.ListViewSubItem ();
					lwSubItem.Text = act.LastAccessTime.ToString();
					item.SubItems.Add (lwSubItem);
					lwFilesAndFolders.Items.Add (item); 
				}
				// Files get image 1, their length in bytes as size, and their last access time as
				// the date.
				foreach (var file in fileInfos)
				{
					//Insert Dateien
					item = new ListViewItem ();
					item.Text = file.Name;
					item.ImageIndex = 1;
					item.Tag = file.FullName;
					lwSubItem = new ListViewItem.ListViewSubItem ();
					lwSubItem.Text = file.Length.ToString();   //Dateigröße
					item.SubItems.Add (lwSubItem);
					//Datum der Datei
					lwSubItem = new ListViewItem.ListViewSubItem ();
					lwSubItem.Text = file.LastAccessTime.ToString();
					item.SubItems.Add (lwSubItem);
					lwFilesAndFolders.Items.Add (item);
				}

				lwFilesAndFolders.EndUpdate();
			}
			catch(Exception e)
			{
				Globals.AddError (e);
				return false;
			}
			return true;
		}

		#region context menu
		/// <summary>
		/// Each view menu handler unchecks the other three items, so exactly one is checked and
		/// default, and then switches the list view mode to match.
		/// </summary>
		private void cmenuItemSymbol_gr_Click(object sender, System.EventArgs e)
		{
			this.cmenuItemSymbol_gr.Checked = true;
			this.cmenuItemSymbol_gr.DefaultItem = true;
			this.cmenuItemSymbol_kl.Checked = false;
			this.cmenuItemSymbol_kl.DefaultItem = false;
			this.cmenuItemListe.Checked = false;
			this.cmenuItemListe.DefaultItem = false;
			this.cmenuItemDetails.Checked = false;
			this.cmenuItemDetails.DefaultItem = false;
			if (this.cmenuItemSymbol_gr.Checked == true)
			{
				this.lwFilesAndFolders.View = View.LargeIcon;
			}
		}

		private void cmenuItemSymbol_kl_Click(object sender, System.EventArgs e)
		{
			this.cmenuItemSymbol_gr.Checked = false;
			this.cmenuItemSymbol_gr.DefaultItem = false;
			this.cmenuItemSymbol_kl.Checked = true;
			this.cmenuItemSymbol_kl.DefaultItem = true;
			this.cmenuItemListe.Checked = false;
			this.cmenuItemListe.DefaultItem = false;
			this.cmenuItemDetails.Checked = false;
			this.cmenuItemDetails.DefaultItem = false;
			if (this.cmenuItemSymbol_kl.Checked == true)
			{
				this.lwFilesAndFolders.View = View.SmallIcon;
			}
		}

		private void cmenuItemListe_Click(object sender, System.EventArgs e)
		{
			this.cmenuItemSymbol_gr.Checked = false;
			this.cmenuItemSymbol_gr.DefaultItem = false;
			this.cmenuItemSymbol_kl.Checked = false;
			this.cmenuItemSymbol_kl.DefaultItem = false;
			this.cmenuItemListe.Checked = true;
			this.cmenuItemListe.DefaultItem = true;
			this.cmenuItemDetails.Checked = false;
			this.cmenuItemDetails.DefaultItem = false;
			if (this.cmenuItemListe.Checked == true)
			{
				this.lwFilesAndFolders.View = View.List;
			}
		}

		private void cmenuItemDetails_Click(object sender, System.EventArgs e)
		{
			this.cmenuItemSymbol_gr.Checked = false;
			this.cmenuItemSymbol_gr.DefaultItem = false;
			this.cmenuItemSymbol_kl.Checked = false;
			this.cmenuItemSymbol_kl.DefaultItem = false;
			this.cmenuItemListe.Checked = false;
			this.cmenuItemListe.DefaultItem = false;
			this.cmenuItemDetails.Checked = true;
			this.cmenuItemDetails.DefaultItem = true;
			if (this.cmenuItemDetails.Checked == true)
			{
				this.lwFilesAndFolders.View = View.Details;
			}
		}
		
		/// <summary>
		/// Shows the second-to-last history entry and drops the last one; with only the base entry
		/// left, it repaints C:\.
		/// </summary>
		private void cmenuItemBack_Click(object sender, System.EventArgs e)
		{
			//to the last visited folder
			if (this.folderCol.Count > 1)
				{
					PaintListView(this.folderCol[this.folderCol.Count-2].ToString());
					this.folderCol.RemoveAt (this.folderCol.Count-1);
				}
				else
				{
					PaintListView(this.folderCol[0].ToString());
					return;
				}
		}
		#endregion
		/// <summary>
		/// Event handler for the ToolbarButtons
		/// </summary>
		private void toolBarOptionen_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Evaluate the Button property to determine which button was clicked.
			int buttonIndex = this.toolBarOptionen.Buttons.IndexOf(e.Button) ;
			// Buttons are handled by position: 0 Back, 2 view cycle, 7 go to typed path, 9 default
			// path. The others are separators.
			switch (buttonIndex )
			{
				case 0:
				{
					// With history available, the previous folder is shown and the last entry is
					// popped, as in cmenuItemBack_Click.
					if (this.folderCol.Count > 1)
					{
						PaintListView(this.folderCol[this.folderCol.Count-2].ToString());
						this.folderCol.RemoveAt (this.folderCol.Count-1);
					}
					else
					{
						// Without history, the backslashes in the shown path are counted.
						// "D:\\Data\\Walls" has two, so its last segment is cut to give
						// "D:\\Data". A path with one backslash, such as "D:\\Data", goes to
						// folderCol[0].
						int iBackSlash = 0;
						string temp	= textBoxCurrentPath.Text;
						int len		= temp.Length;
						int i		= 0;
						int searxhLen = 0;
						int found = 0;
						while (i <= len && found > -1)
						{
							searxhLen = len-i;
							found= temp.IndexOf("\\", i,searxhLen);
							if(found == -1)		//nix gefunden
								break;
							i= found + 1;
							iBackSlash++;
						}
						if (iBackSlash > 1)
						{
							string path = textBoxCurrentPath.Text;
							path = path.Remove (path.LastIndexOf("\\"), path.Length - path.LastIndexOf("\\") );
							PaintListView(path);
						}
						else
							PaintListView(this.folderCol[0].ToString());

						return;
					}
					break;
				}
				case 2:
				{
					// Each press advances the view: 1 large icons, 2 small icons, 3 list, 4
					// details, then the counter resets. The counter ignores choices made from the
					// menu, so the next press still follows it.
					this.i++;
					if (i == 1)
					{
						this.cmenuItemSymbol_gr.Checked = true;
						this.cmenuItemSymbol_gr.DefaultItem = true;
						this.cmenuItemSymbol_kl.Checked = false;
						this.cmenuItemSymbol_kl.DefaultItem = false;
						this.cmenuItemListe.Checked = false;
						this.cmenuItemListe.DefaultItem = false;
						this.cmenuItemDetails.Checked = false;
						this.cmenuItemDetails.DefaultItem = false;
						if (this.cmenuItemSymbol_gr.Checked == true)
						{
							this.lwFilesAndFolders.View = View.LargeIcon;
						}
					}
					else if (i == 2)
					{
						this.cmenuItemSymbol_gr.Checked = false;
						this.cmenuItemSymbol_gr.DefaultItem = false;
						this.cmenuItemSymbol_kl.Checked = true;
						this.cmenuItemSymbol_kl.DefaultItem = true;
						this.cmenuItemListe.Checked = false;
						this.cmenuItemListe.DefaultItem = false;
						this.cmenuItemDetails.Checked = false;
						this.cmenuItemDetails.DefaultItem = false;
						if (this.cmenuItemSymbol_kl.Checked == true)
						{
							this.lwFilesAndFolders.View = View.SmallIcon;
						}
					}
					else if (i == 3)
					{
						this.cmenuItemSymbol_gr.Checked = false;
						this.cmenuItemSymbol_gr.DefaultItem = false;
						this.cmenuItemSymbol_kl.Checked = false;
						this.cmenuItemSymbol_kl.DefaultItem = false;
						this.cmenuItemListe.Checked = true;
						this.cmenuItemListe.DefaultItem = true;
						this.cmenuItemDetails.Checked = false;
						this.cmenuItemDetails.DefaultItem = false;
						if (this.cmenuItemListe.Checked == true)
						{
							this.lwFilesAndFolders.View = View.List;
						}
					}
					else if (i == 4)
					{
						this.cmenuItemSymbol_gr.Checked = false;
						this.cmenuItemSymbol_gr.DefaultItem = false;
						this.cmenuItemSymbol_kl.Checked = false;
						this.cmenuItemSymbol_kl.DefaultItem = false;
						this.cmenuItemListe.Checked = false;
						this.cmenuItemListe.DefaultItem = false;
						this.cmenuItemDetails.Checked = true;
						this.cmenuItemDetails.DefaultItem = true;
						if (this.cmenuItemDetails.Checked == true)
						{
							this.lwFilesAndFolders.View = View.Details;
						}
						i = 0;
					}
					break;
				}

				case 7:
				{
					try
					{
						// A false return, e.g. for a path that does not exist, shows the path
						// error message from the string manager.
						PaintListView (textBoxCurrentPath.Text);
						if (!PaintListView (textBoxCurrentPath.Text))
						{
							MessageBoxEx.Show (mMdiParent.StrMan.err.Err_MSG_Pfad);
						}
					}
					catch(Exception ex)
					{
						Globals.AddError (ex);
					}
					break;
				}

				case 9:
				{
					try
					{
						// Returns to the parent's element path without changing the folder
						// history.
						PaintListView (mElementPath);
					}
					catch(Exception ex)
					{
						Globals.AddError (ex);
					}
					break;
				}
			}
		}

		private void InsertGroupDlg_SizeChanged(object sender, System.EventArgs e)
		{
			// The fixed offsets keep the margins around the controls. The 3D control is 2 pixels
			// smaller than the border label so that the label's border stays visible around it.
			this.textBoxCurrentPath.Width = this.ClientSize.Width - 44;
			this.lwFilesAndFolders.Height = this.ClientSize.Height - 114;
			this.labelBorder3DM.Height = this.ClientSize.Height - 114;
			this.labelBorder3DM.Width = this.ClientSize.Width - (this.lwFilesAndFolders.Width + 24);
			this.beaverView3DControl1.Height = this.labelBorder3DM.Height - 2;
			this.beaverView3DControl1.Width = this.labelBorder3DM.Width - 2;
			//center the lable Message wait In the middle of the labelBorder3Dm
			//Check whether size is big enough
			if (this.labelBorder3DM.Width > 368)
			{
				 // The wait label is centred as a 368 by 88 box, e.g. a border label at X=300 with
				 // width 568 gives x = 300 + 100 = 400. Narrower borders fall back to centring on
				 // the form's location and client size.
				 int location_y = this.labelBorder3DM.Location.Y + ((	this.labelBorder3DM.Height - 88)/2);
				int location_x = this.labelBorder3DM.Location.X + ((this.labelBorder3DM.Width -368)/2);
				this.labelWait.Location = new Point(location_x,location_y);
			}
			else
			{
				 int location_y = this.Location.Y + ((	this.ClientSize.Height - 88)/2);
				int location_x = this.Location.X + ((this.ClientSize.Width -368)/2);
				this.labelWait.Location = new Point(location_x,location_y);
			}
		}

		/// <summary>
		/// Event handler for changing of the picture
		/// </summary>
		private void lwFilesAndFolders_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releasing any key reloads the selected item. There is no ImageIndex check here, so a
			// folder's path is passed to LoadFromXML as well.
			if (((System.Windows.Forms.ListView)sender).SelectedItems.Count == 0)
				return;
			string path  = ((System.Windows.Forms.ListView)sender).SelectedItems[0].Tag.ToString();
			try
			{
				this.labelWait.Visible = true;
				this.labelWait.Refresh ();

				this.mNcTree = new MCppLink.NCTreeStructW (true);
				if (mNcTree.LoadFromXML(path))
				{
					GetRefpointFromTree();
					ProjectData.SetBoringGenLevel_Scheme(mNcTree);
					beaverView3DControl1.mRefPoint = mRefPoint; 
					beaverView3DControl1.showRefPointMenuItem = true;
					beaverView3DControl1.ShowNcTree (mNcTree,null, null,1);
				}
				this.labelWait.Visible = false;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return;
			}
			int index = path.LastIndexOf(".");
			if (index > 0)
			{
				string ext = path.Remove(0, index);
				if (ext == ".vel"	||	//Element
					ext == ".vma"	||	//Veranda
					ext == ".vbs"	||	//Objekt
					ext == ".vst"    )	//Geschoss
				{
					//Hier wird nur Häkchen gesetzt !
					if (mbShowMessage == false)
					{
						using (Pointoftouching dlg = new Pointoftouching ())
						{
							dlg.ShowDialog ();
							mbShowMessage = dlg.messageAgain;
						}
					}
				}
			}
		}

		/// <summary>
		/// Picking a drive lists its root; the folder history is not changed.
		/// </summary>
		private void comboBoxPath_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PaintListView (comboBoxPath.Text);
		}

		private void InsertGroupDlg_Closed(object sender, System.EventArgs e)
		{
			try
			{
				// Stores the shown path so that the next dialog's constructor opens there.
				defaultValues.mInsertGroupDlg.mElePath = textBoxCurrentPath.Text;
			}
			catch(Exception ex)
			{
				Globals.AddError (ex);
			}
		}
	}
}
