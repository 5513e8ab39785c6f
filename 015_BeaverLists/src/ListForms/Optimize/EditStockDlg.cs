/*
 * Lets the user edit a project's stock pieces in a flex grid, backed by the "pce" children of the
 * project's "stock" XML node. On load, each piece's width, height and length are divided by the
 * factor that ListDefaults.CreateFactorFromUnitForCm gives for that column's unit, and one grid
 * row is filled per piece. The toolbar, context menu and Tab key add rows, remove rows, or save
 * one row as a standard. A drop-down button merges or removes identical rows. OK multiplies the
 * measures back by the same factors, replaces every "pce" child, saves the "stock" node and stores
 * the UseStock flag. The mUnits array is shared by loading, saving and standard-saving, and only
 * ExtendLoad87 fills it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using BeaverLists.CommonList;
using BeaverLists.ListForms.GenerellDialogs;
using BeaverLists.Starting;
using C1.Win.C1FlexGrid;

namespace BeaverLists.ListForms.Optimize
{
	/// <summary>
	/// The grid has two fixed rows, and the second one shows each column's unit name, so data rows
	/// start at index 2.
	/// </summary>
	public class EditStockDlg : ListsBaseDlg
	{
		#region Member

		/// <summary>
		/// Built only by the project constructor; when it is null, loading fills nothing and OK
		/// ends with Cancel.
		/// </summary>
		XmlManager mXman;
		/// <summary>
		/// One unit per grid column, indexed like the columns; indices 2 to 4 convert width, height
		/// and length. It stays null when the printing defaults are incomplete.
		/// </summary>
		eMeasureUnits[] mUnits;


		#endregion
		#region Designer

		private System.Windows.Forms.GroupBox grpBoxComps;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGrid;
		private System.Windows.Forms.ToolBar tBarStock;
		private System.Windows.Forms.ImageList imageListTBar;
		private System.Windows.Forms.ToolBarButton tBarBtnAdd;
		private System.Windows.Forms.ToolBarButton tBarBtnDelLine;
		private System.Windows.Forms.ToolBarButton tBarBtnDelLast;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemLineStandard;
		private System.Windows.Forms.MenuItem menuItemAddLine;
		private System.Windows.Forms.MenuItem menuItemDelLine;
		private System.Windows.Forms.ToolBarButton tBarBtnSaveCurrent;
		private System.Windows.Forms.MenuItem menuItemDelLast;
		private System.Windows.Forms.CheckBox checkBoxUseStock;
		private System.Windows.Forms.ToolBar toolBarExtra;
		private System.Windows.Forms.ToolBarButton tBarBtnMultiEntry;
		private System.Windows.Forms.ContextMenu menuToolBar;
		private System.Windows.Forms.MenuItem menuItemRemoveDuplicates;
		private System.Windows.Forms.MenuItem menuItemMergeDuplicates;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructor

		public  EditStockDlg()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// The XmlManager is created here rather than in Load, so every later read and write of the
		/// "stock" node goes through this one instance.
		/// </summary>
		public  EditStockDlg(ListProjekt proj): base(proj)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Erweitert!
			mXman = new XmlManager(mProj, false);
			StandardButtonsVisible(false, eVisibleBtns.both);

		}
		#endregion
		#region Methods
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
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
		#region Designer Generated Code
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditStockDlg));
			this.grpBoxComps = new System.Windows.Forms.GroupBox();
			this.mC1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.tBarStock = new System.Windows.Forms.ToolBar();
			this.tBarBtnAdd = new System.Windows.Forms.ToolBarButton();
			this.tBarBtnDelLast = new System.Windows.Forms.ToolBarButton();
			this.tBarBtnDelLine = new System.Windows.Forms.ToolBarButton();
			this.tBarBtnSaveCurrent = new System.Windows.Forms.ToolBarButton();
			this.imageListTBar = new System.Windows.Forms.ImageList(this.components);
			this.pnlTop = new System.Windows.Forms.Panel();
			this.toolBarExtra = new System.Windows.Forms.ToolBar();
			this.tBarBtnMultiEntry = new System.Windows.Forms.ToolBarButton();
			this.menuToolBar = new System.Windows.Forms.ContextMenu();
			this.menuItemMergeDuplicates = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveDuplicates = new System.Windows.Forms.MenuItem();
			this.checkBoxUseStock = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemAddLine = new System.Windows.Forms.MenuItem();
			this.menuItemDelLast = new System.Windows.Forms.MenuItem();
			this.menuItemDelLine = new System.Windows.Forms.MenuItem();
			this.menuItemLineStandard = new System.Windows.Forms.MenuItem();
			this.grpBoxComps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBoxComps
			// 
			this.grpBoxComps.AccessibleDescription = resources.GetString("grpBoxComps.AccessibleDescription");
			this.grpBoxComps.AccessibleName = resources.GetString("grpBoxComps.AccessibleName");
			this.grpBoxComps.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBoxComps.Anchor")));
			this.grpBoxComps.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBoxComps.BackgroundImage")));
			this.grpBoxComps.Controls.Add(this.mC1FlexGrid);
			this.grpBoxComps.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBoxComps.Dock")));
			this.grpBoxComps.Enabled = ((bool)(resources.GetObject("grpBoxComps.Enabled")));
			this.grpBoxComps.Font = ((System.Drawing.Font)(resources.GetObject("grpBoxComps.Font")));
			this.grpBoxComps.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBoxComps.ImeMode")));
			this.grpBoxComps.Location = ((System.Drawing.Point)(resources.GetObject("grpBoxComps.Location")));
			this.grpBoxComps.Name = "grpBoxComps";
			this.grpBoxComps.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBoxComps.RightToLeft")));
			this.grpBoxComps.Size = ((System.Drawing.Size)(resources.GetObject("grpBoxComps.Size")));
			this.grpBoxComps.TabIndex = ((int)(resources.GetObject("grpBoxComps.TabIndex")));
			this.grpBoxComps.TabStop = false;
			this.grpBoxComps.Text = resources.GetString("grpBoxComps.Text");
			this.grpBoxComps.Visible = ((bool)(resources.GetObject("grpBoxComps.Visible")));
			// 
			// mC1FlexGrid
			// 
			this.mC1FlexGrid.AccessibleDescription = resources.GetString("mC1FlexGrid.AccessibleDescription");
			this.mC1FlexGrid.AccessibleName = resources.GetString("mC1FlexGrid.AccessibleName");
			this.mC1FlexGrid.AllowDelete = true;
			this.mC1FlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.mC1FlexGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mC1FlexGrid.Anchor")));
			this.mC1FlexGrid.BackColor = System.Drawing.Color.Cornsilk;
			this.mC1FlexGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mC1FlexGrid.BackgroundImage")));
			this.mC1FlexGrid.ColumnInfo = resources.GetString("mC1FlexGrid.ColumnInfo");
			this.mC1FlexGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mC1FlexGrid.Dock")));
			this.mC1FlexGrid.Enabled = ((bool)(resources.GetObject("mC1FlexGrid.Enabled")));
			this.mC1FlexGrid.Font = ((System.Drawing.Font)(resources.GetObject("mC1FlexGrid.Font")));
			this.mC1FlexGrid.ForeColor = System.Drawing.Color.DarkSlateGray;
			this.mC1FlexGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mC1FlexGrid.ImeMode")));
			this.mC1FlexGrid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
			this.mC1FlexGrid.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
			this.mC1FlexGrid.Location = ((System.Drawing.Point)(resources.GetObject("mC1FlexGrid.Location")));
			this.mC1FlexGrid.Name = "mC1FlexGrid";
			this.mC1FlexGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mC1FlexGrid.RightToLeft")));
			this.mC1FlexGrid.Rows.Count = 2;
			this.mC1FlexGrid.Rows.Fixed = 2;
			this.mC1FlexGrid.Size = ((System.Drawing.Size)(resources.GetObject("mC1FlexGrid.Size")));
			this.mC1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Normal{BackColor:Cornsilk;ForeColor:DarkSlateGray;Border:Flat,1,Tan,Both;}\tFixed" +
				"{BackColor:Moccasin;ForeColor:SaddleBrown;Border:None,1,Black,Both;}\tHighlight{B" +
				"ackColor:SlateGray;ForeColor:White;}\tSearch{BackColor:Highlight;ForeColor:Highl" +
				"ightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:Tan;Border:Flat,1,Contro" +
				"lDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackCol" +
				"or:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeCol" +
				"or:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{Back" +
				"Color:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;Fore" +
				"Color:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
			this.mC1FlexGrid.TabIndex = ((int)(resources.GetObject("mC1FlexGrid.TabIndex")));
			this.mC1FlexGrid.Text = resources.GetString("mC1FlexGrid.Text");
			this.mC1FlexGrid.Visible = ((bool)(resources.GetObject("mC1FlexGrid.Visible")));
			this.mC1FlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_CellButtonClick);
			this.mC1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
			this.mC1FlexGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mC1FlexGrid_KeyDown);
			// 
			// tBarStock
			// 
			this.tBarStock.AccessibleDescription = resources.GetString("tBarStock.AccessibleDescription");
			this.tBarStock.AccessibleName = resources.GetString("tBarStock.AccessibleName");
			this.tBarStock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tBarStock.Anchor")));
			this.tBarStock.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("tBarStock.Appearance")));
			this.tBarStock.AutoSize = ((bool)(resources.GetObject("tBarStock.AutoSize")));
			this.tBarStock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tBarStock.BackgroundImage")));
			this.tBarStock.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tBarBtnAdd,
            this.tBarBtnDelLast,
            this.tBarBtnDelLine,
            this.tBarBtnSaveCurrent});
			this.tBarStock.ButtonSize = ((System.Drawing.Size)(resources.GetObject("tBarStock.ButtonSize")));
			this.tBarStock.Divider = false;
			this.tBarStock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tBarStock.Dock")));
			this.tBarStock.DropDownArrows = ((bool)(resources.GetObject("tBarStock.DropDownArrows")));
			this.tBarStock.Enabled = ((bool)(resources.GetObject("tBarStock.Enabled")));
			this.tBarStock.Font = ((System.Drawing.Font)(resources.GetObject("tBarStock.Font")));
			this.tBarStock.ImageList = this.imageListTBar;
			this.tBarStock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tBarStock.ImeMode")));
			this.tBarStock.Location = ((System.Drawing.Point)(resources.GetObject("tBarStock.Location")));
			this.tBarStock.Name = "tBarStock";
			this.tBarStock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tBarStock.RightToLeft")));
			this.tBarStock.ShowToolTips = ((bool)(resources.GetObject("tBarStock.ShowToolTips")));
			this.tBarStock.Size = ((System.Drawing.Size)(resources.GetObject("tBarStock.Size")));
			this.tBarStock.TabIndex = ((int)(resources.GetObject("tBarStock.TabIndex")));
			this.tBarStock.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("tBarStock.TextAlign")));
			this.tBarStock.Visible = ((bool)(resources.GetObject("tBarStock.Visible")));
			this.tBarStock.Wrappable = ((bool)(resources.GetObject("tBarStock.Wrappable")));
			this.tBarStock.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tBarStock_ButtonClick);
			// 
			// tBarBtnAdd
			// 
			this.tBarBtnAdd.Enabled = ((bool)(resources.GetObject("tBarBtnAdd.Enabled")));
			this.tBarBtnAdd.ImageIndex = ((int)(resources.GetObject("tBarBtnAdd.ImageIndex")));
			this.tBarBtnAdd.Text = resources.GetString("tBarBtnAdd.Text");
			this.tBarBtnAdd.ToolTipText = resources.GetString("tBarBtnAdd.ToolTipText");
			this.tBarBtnAdd.Visible = ((bool)(resources.GetObject("tBarBtnAdd.Visible")));
			// 
			// tBarBtnDelLast
			// 
			this.tBarBtnDelLast.Enabled = ((bool)(resources.GetObject("tBarBtnDelLast.Enabled")));
			this.tBarBtnDelLast.ImageIndex = ((int)(resources.GetObject("tBarBtnDelLast.ImageIndex")));
			this.tBarBtnDelLast.Text = resources.GetString("tBarBtnDelLast.Text");
			this.tBarBtnDelLast.ToolTipText = resources.GetString("tBarBtnDelLast.ToolTipText");
			this.tBarBtnDelLast.Visible = ((bool)(resources.GetObject("tBarBtnDelLast.Visible")));
			// 
			// tBarBtnDelLine
			// 
			this.tBarBtnDelLine.Enabled = ((bool)(resources.GetObject("tBarBtnDelLine.Enabled")));
			this.tBarBtnDelLine.ImageIndex = ((int)(resources.GetObject("tBarBtnDelLine.ImageIndex")));
			this.tBarBtnDelLine.Text = resources.GetString("tBarBtnDelLine.Text");
			this.tBarBtnDelLine.ToolTipText = resources.GetString("tBarBtnDelLine.ToolTipText");
			this.tBarBtnDelLine.Visible = ((bool)(resources.GetObject("tBarBtnDelLine.Visible")));
			// 
			// tBarBtnSaveCurrent
			// 
			this.tBarBtnSaveCurrent.Enabled = ((bool)(resources.GetObject("tBarBtnSaveCurrent.Enabled")));
			this.tBarBtnSaveCurrent.ImageIndex = ((int)(resources.GetObject("tBarBtnSaveCurrent.ImageIndex")));
			this.tBarBtnSaveCurrent.Text = resources.GetString("tBarBtnSaveCurrent.Text");
			this.tBarBtnSaveCurrent.ToolTipText = resources.GetString("tBarBtnSaveCurrent.ToolTipText");
			this.tBarBtnSaveCurrent.Visible = ((bool)(resources.GetObject("tBarBtnSaveCurrent.Visible")));
			// 
			// imageListTBar
			// 
			this.imageListTBar.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListTBar.ImageSize")));
			this.imageListTBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTBar.ImageStream")));
			this.imageListTBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlTop
			// 
			this.pnlTop.AccessibleDescription = resources.GetString("pnlTop.AccessibleDescription");
			this.pnlTop.AccessibleName = resources.GetString("pnlTop.AccessibleName");
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTop.Anchor")));
			this.pnlTop.AutoScroll = ((bool)(resources.GetObject("pnlTop.AutoScroll")));
			this.pnlTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMargin")));
			this.pnlTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMinSize")));
			this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
			this.pnlTop.Controls.Add(this.toolBarExtra);
			this.pnlTop.Controls.Add(this.checkBoxUseStock);
			this.pnlTop.Controls.Add(this.label1);
			this.pnlTop.Controls.Add(this.tBarStock);
			this.pnlTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTop.Dock")));
			this.pnlTop.Enabled = ((bool)(resources.GetObject("pnlTop.Enabled")));
			this.pnlTop.Font = ((System.Drawing.Font)(resources.GetObject("pnlTop.Font")));
			this.pnlTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTop.ImeMode")));
			this.pnlTop.Location = ((System.Drawing.Point)(resources.GetObject("pnlTop.Location")));
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTop.RightToLeft")));
			this.pnlTop.Size = ((System.Drawing.Size)(resources.GetObject("pnlTop.Size")));
			this.pnlTop.TabIndex = ((int)(resources.GetObject("pnlTop.TabIndex")));
			this.pnlTop.Text = resources.GetString("pnlTop.Text");
			this.pnlTop.Visible = ((bool)(resources.GetObject("pnlTop.Visible")));
			// 
			// toolBarExtra
			// 
			this.toolBarExtra.AccessibleDescription = resources.GetString("toolBarExtra.AccessibleDescription");
			this.toolBarExtra.AccessibleName = resources.GetString("toolBarExtra.AccessibleName");
			this.toolBarExtra.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBarExtra.Anchor")));
			this.toolBarExtra.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBarExtra.Appearance")));
			this.toolBarExtra.AutoSize = ((bool)(resources.GetObject("toolBarExtra.AutoSize")));
			this.toolBarExtra.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBarExtra.BackgroundImage")));
			this.toolBarExtra.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tBarBtnMultiEntry});
			this.toolBarExtra.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBarExtra.ButtonSize")));
			this.toolBarExtra.Divider = false;
			this.toolBarExtra.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBarExtra.Dock")));
			this.toolBarExtra.DropDownArrows = ((bool)(resources.GetObject("toolBarExtra.DropDownArrows")));
			this.toolBarExtra.Enabled = ((bool)(resources.GetObject("toolBarExtra.Enabled")));
			this.toolBarExtra.Font = ((System.Drawing.Font)(resources.GetObject("toolBarExtra.Font")));
			this.toolBarExtra.ImageList = this.imageListTBar;
			this.toolBarExtra.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBarExtra.ImeMode")));
			this.toolBarExtra.Location = ((System.Drawing.Point)(resources.GetObject("toolBarExtra.Location")));
			this.toolBarExtra.Name = "toolBarExtra";
			this.toolBarExtra.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBarExtra.RightToLeft")));
			this.toolBarExtra.ShowToolTips = ((bool)(resources.GetObject("toolBarExtra.ShowToolTips")));
			this.toolBarExtra.Size = ((System.Drawing.Size)(resources.GetObject("toolBarExtra.Size")));
			this.toolBarExtra.TabIndex = ((int)(resources.GetObject("toolBarExtra.TabIndex")));
			this.toolBarExtra.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBarExtra.TextAlign")));
			this.toolBarExtra.Visible = ((bool)(resources.GetObject("toolBarExtra.Visible")));
			this.toolBarExtra.Wrappable = ((bool)(resources.GetObject("toolBarExtra.Wrappable")));
			this.toolBarExtra.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarExtra_ButtonClick);
			// 
			// tBarBtnMultiEntry
			// 
			this.tBarBtnMultiEntry.DropDownMenu = this.menuToolBar;
			this.tBarBtnMultiEntry.Enabled = ((bool)(resources.GetObject("tBarBtnMultiEntry.Enabled")));
			this.tBarBtnMultiEntry.ImageIndex = ((int)(resources.GetObject("tBarBtnMultiEntry.ImageIndex")));
			this.tBarBtnMultiEntry.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tBarBtnMultiEntry.Text = resources.GetString("tBarBtnMultiEntry.Text");
			this.tBarBtnMultiEntry.ToolTipText = resources.GetString("tBarBtnMultiEntry.ToolTipText");
			this.tBarBtnMultiEntry.Visible = ((bool)(resources.GetObject("tBarBtnMultiEntry.Visible")));
			// 
			// menuToolBar
			// 
			this.menuToolBar.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemMergeDuplicates,
            this.menuItemRemoveDuplicates});
			this.menuToolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("menuToolBar.RightToLeft")));
			// 
			// menuItemMergeDuplicates
			// 
			this.menuItemMergeDuplicates.Checked = true;
			this.menuItemMergeDuplicates.Enabled = ((bool)(resources.GetObject("menuItemMergeDuplicates.Enabled")));
			this.menuItemMergeDuplicates.Index = 0;
			this.menuItemMergeDuplicates.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMergeDuplicates.Shortcut")));
			this.menuItemMergeDuplicates.ShowShortcut = ((bool)(resources.GetObject("menuItemMergeDuplicates.ShowShortcut")));
			this.menuItemMergeDuplicates.Text = resources.GetString("menuItemMergeDuplicates.Text");
			this.menuItemMergeDuplicates.Visible = ((bool)(resources.GetObject("menuItemMergeDuplicates.Visible")));
			this.menuItemMergeDuplicates.Click += new System.EventHandler(this.menuDuplicates_Click);
			// 
			// menuItemRemoveDuplicates
			// 
			this.menuItemRemoveDuplicates.Enabled = ((bool)(resources.GetObject("menuItemRemoveDuplicates.Enabled")));
			this.menuItemRemoveDuplicates.Index = 1;
			this.menuItemRemoveDuplicates.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRemoveDuplicates.Shortcut")));
			this.menuItemRemoveDuplicates.ShowShortcut = ((bool)(resources.GetObject("menuItemRemoveDuplicates.ShowShortcut")));
			this.menuItemRemoveDuplicates.Text = resources.GetString("menuItemRemoveDuplicates.Text");
			this.menuItemRemoveDuplicates.Visible = ((bool)(resources.GetObject("menuItemRemoveDuplicates.Visible")));
			this.menuItemRemoveDuplicates.Click += new System.EventHandler(this.menuDuplicates_Click);
			// 
			// checkBoxUseStock
			// 
			this.checkBoxUseStock.AccessibleDescription = resources.GetString("checkBoxUseStock.AccessibleDescription");
			this.checkBoxUseStock.AccessibleName = resources.GetString("checkBoxUseStock.AccessibleName");
			this.checkBoxUseStock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxUseStock.Anchor")));
			this.checkBoxUseStock.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxUseStock.Appearance")));
			this.checkBoxUseStock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxUseStock.BackgroundImage")));
			this.checkBoxUseStock.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxUseStock.CheckAlign")));
			this.checkBoxUseStock.Checked = true;
			this.checkBoxUseStock.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxUseStock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxUseStock.Dock")));
			this.checkBoxUseStock.Enabled = ((bool)(resources.GetObject("checkBoxUseStock.Enabled")));
			this.checkBoxUseStock.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxUseStock.FlatStyle")));
			this.checkBoxUseStock.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxUseStock.Font")));
			this.checkBoxUseStock.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxUseStock.Image")));
			this.checkBoxUseStock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxUseStock.ImageAlign")));
			this.checkBoxUseStock.ImageIndex = ((int)(resources.GetObject("checkBoxUseStock.ImageIndex")));
			this.checkBoxUseStock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxUseStock.ImeMode")));
			this.checkBoxUseStock.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxUseStock.Location")));
			this.checkBoxUseStock.Name = "checkBoxUseStock";
			this.checkBoxUseStock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxUseStock.RightToLeft")));
			this.checkBoxUseStock.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxUseStock.Size")));
			this.checkBoxUseStock.TabIndex = ((int)(resources.GetObject("checkBoxUseStock.TabIndex")));
			this.checkBoxUseStock.Text = resources.GetString("checkBoxUseStock.Text");
			this.checkBoxUseStock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxUseStock.TextAlign")));
			this.checkBoxUseStock.Visible = ((bool)(resources.GetObject("checkBoxUseStock.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAddLine,
            this.menuItemDelLast,
            this.menuItemDelLine,
            this.menuItemLineStandard});
			this.contextMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			// 
			// menuItemAddLine
			// 
			this.menuItemAddLine.Enabled = ((bool)(resources.GetObject("menuItemAddLine.Enabled")));
			this.menuItemAddLine.Index = 0;
			this.menuItemAddLine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemAddLine.Shortcut")));
			this.menuItemAddLine.ShowShortcut = ((bool)(resources.GetObject("menuItemAddLine.ShowShortcut")));
			this.menuItemAddLine.Text = resources.GetString("menuItemAddLine.Text");
			this.menuItemAddLine.Visible = ((bool)(resources.GetObject("menuItemAddLine.Visible")));
			this.menuItemAddLine.Click += new System.EventHandler(this.menuItemAddLine_Click);
			// 
			// menuItemDelLast
			// 
			this.menuItemDelLast.Enabled = ((bool)(resources.GetObject("menuItemDelLast.Enabled")));
			this.menuItemDelLast.Index = 1;
			this.menuItemDelLast.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDelLast.Shortcut")));
			this.menuItemDelLast.ShowShortcut = ((bool)(resources.GetObject("menuItemDelLast.ShowShortcut")));
			this.menuItemDelLast.Text = resources.GetString("menuItemDelLast.Text");
			this.menuItemDelLast.Visible = ((bool)(resources.GetObject("menuItemDelLast.Visible")));
			this.menuItemDelLast.Click += new System.EventHandler(this.menuItemDelLast_Click);
			// 
			// menuItemDelLine
			// 
			this.menuItemDelLine.Enabled = ((bool)(resources.GetObject("menuItemDelLine.Enabled")));
			this.menuItemDelLine.Index = 2;
			this.menuItemDelLine.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDelLine.Shortcut")));
			this.menuItemDelLine.ShowShortcut = ((bool)(resources.GetObject("menuItemDelLine.ShowShortcut")));
			this.menuItemDelLine.Text = resources.GetString("menuItemDelLine.Text");
			this.menuItemDelLine.Visible = ((bool)(resources.GetObject("menuItemDelLine.Visible")));
			this.menuItemDelLine.Click += new System.EventHandler(this.menuItemDelLine_Click);
			// 
			// menuItemLineStandard
			// 
			this.menuItemLineStandard.Enabled = ((bool)(resources.GetObject("menuItemLineStandard.Enabled")));
			this.menuItemLineStandard.Index = 3;
			this.menuItemLineStandard.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemLineStandard.Shortcut")));
			this.menuItemLineStandard.ShowShortcut = ((bool)(resources.GetObject("menuItemLineStandard.ShowShortcut")));
			this.menuItemLineStandard.Text = resources.GetString("menuItemLineStandard.Text");
			this.menuItemLineStandard.Visible = ((bool)(resources.GetObject("menuItemLineStandard.Visible")));
			this.menuItemLineStandard.Click += new System.EventHandler(this.menuItemLineStandard_Click);
			// 
			// EditStockDlg
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.grpBoxComps);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EditStockDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.EditStockDlg_Load);
			this.Controls.SetChildIndex(this.grpBoxComps, 0);
			this.Controls.SetChildIndex(this.pnlTop, 0);
			this.grpBoxComps.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Button Events

		/// <summary>
		/// Pending cell edits are committed first, so the last typed value is included. An
		/// exception anywhere is logged and leaves DialogResult unchanged.
		/// </summary>
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			// Die alte Grp löschen
			// Die eingegebenen Zeilen in das XML Doc schreiben
			// und auch abspeichern
			try
			{
				mC1FlexGrid.FinishEditing();
				if(mXman != null &&  mUnits != null)
				{
					// With Rows.Count 5 and Rows.Fixed 2, the array holds 3 entries, and grid row
					// i goes to index i - 2.
					RowData[] newRows = new RowData[mC1FlexGrid.Rows.Count - mC1FlexGrid.Rows.Fixed];
					for(int i = mC1FlexGrid.Rows.Fixed; i < mC1FlexGrid.Rows.Count; ++i)
					{
						Row tmpRow = mC1FlexGrid.Rows[i];
						// The (Double) casts require the width, height and length cells to hold
						// doubles. For example, a factor of 10 stores a typed width of 2.5 as 25.
						newRows[i - mC1FlexGrid.Rows.Fixed] = new RowData(mProj, new object[] {
							tmpRow[0], tmpRow[1], 
							(Double)tmpRow[2] * ListDefaults.CreateFactorFromUnitForCm(mUnits[2]), 
							(Double)tmpRow[3] * ListDefaults.CreateFactorFromUnitForCm(mUnits[3]), 
							(Double)tmpRow[4] * ListDefaults.CreateFactorFromUnitForCm(mUnits[4]), tmpRow[5]});
					}
					// Old pieces are deleted only after every row has been converted, so a failed
					// cast above leaves the stored stock untouched.
					mXman.DeleteNodeChilds("stock", "pce");
					foreach(RowData rData in newRows)
					{
						rData.AddNewNodeToStock(mXman);
					}

					// Saving, the OK result and the UseStock flag all depend on the "stock" node
					// existing; otherwise control falls through to Cancel.
					XmlNode tmp = mXman.GetNamedNode("stock");
					if( tmp != null)
					{
						mXman.SaveIndividualNodeToXmlDocument(tmp, true);
						DialogResult = System.Windows.Forms.DialogResult.OK;
						mProj.ProjDefaults.UseStock = checkBoxUseStock.Checked;
						return;
					}
				}
				DialogResult = System.Windows.Forms.DialogResult.Cancel; 
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		#endregion

		#region Initialisation

		/// <summary>
		/// Runs from Load and fills column names, unit headers, the context menu, the checkbox, the
		/// material button and the rows, in that order. Each early return leaves the grid partly
		/// set up.
		/// </summary>
		private void ExtendLoad87()
		{
			try
			{
				label1.Visible = false;
				XmlManager xMan = mXman;
				if(xMan == null)
					return;
				// Die Columns anmelden
				SetGridIndexNames();
				// Lade die defaults, speziell die Reihenfolge der Maßeinheiten
				ListPrintingDefaultsObject pDefsObj = new ListPrintingDefaultsObject(eListTypes.stock, mProj.ProjDefaults.XmlMan);
				// When the defaults are incomplete, mUnits stays null, so OK later cancels and the
				// standard-save conversion throws.
				if(!pDefsObj.AllCollectionsFilled)
					return;
				//
				// die Einheiten bekommen
				mUnits = new eMeasureUnits[pDefsObj.MeasureUnits.Count];
				int i = 0;
				// The header loop below indexes mUnits by grid column, so the defaults must supply
				// at least as many units as there are columns.
				for( ; i < mUnits.Length; ++i)
				{
					mUnits[i] = ListDefaults.StringToEnumMeasureUnits(pDefsObj.MeasureUnits[i]);
				}
				// Die Einheiten eintragen
				Row tmp = mC1FlexGrid.Rows[mC1FlexGrid.Rows.Fixed-1];
				// Writes unit names into the last fixed row (index 1); a null name leaves that
				// header cell unchanged.
				String vals = " ";
				for(i = 0; i < mC1FlexGrid.Cols.Count; ++i)
				{
					if(tmp == null)
						return;
					vals = ListDefaults.BabylonStringFrom_eMeasureUnit(mProj.StringMan, mUnits[i]);
					if(vals != null)
						tmp[i] = vals;
				}
				// Kontextmenu anhängen
				mC1FlexGrid.ContextMenu = contextMenu1;
				// Soll der Stock auch genutzt werden?
				checkBoxUseStock.Checked = mProj.ProjDefaults.UseStock;
				// Material PopUp einbauen
				mC1FlexGrid.Cols[mC1FlexGrid.Cols.Count-1].ComboList = "|...";
				// Without a "stock" node, a single default line is shown and nothing is read.
				XmlNode root = xMan.GetNamedNode("stock");
				if(root == null)
				{
					AddLineToGrid();
					return;
				}
				XmlNodeList pcs = root.SelectNodes("pce");
				// With no pieces, the user is asked; Yes adds a default line, any other answer
				// closes the dialog.
				if(pcs == null  ||  pcs.Count < 1)
				{
					if(mProj.StringMan.ShowMessageBox(new string[] {"NoStock", "CreateStockQ"}, "Stock", 5, 1) == DialogResult.Yes)
					{
						AddLineToGrid();
						return;
					}
					Close();
				}
				// Attributes are read by position, so each "pce" must list name, count, width,
				// height, length and material in that order. The numeric ones are fetched by their
				// own attribute name.
				foreach(XmlNode pce in pcs)
				{
					int ic = 0;
					Row rw = mC1FlexGrid.Rows.Add();
					rw[0] = pce.Attributes[ic++].InnerText; // Bezeichnung
					rw[1] = xMan.GetNamedIntFromAttributes(pce, pce.Attributes[ic++].Name); // Anzahl
					rw[2] = ComputeCmMeasurmentToUserMeasure(xMan.GetNamedDoubleFromAttributes(pce, pce.Attributes[ic++].Name), mUnits[2]); // Breite
					rw[3] = ComputeCmMeasurmentToUserMeasure(xMan.GetNamedDoubleFromAttributes(pce, pce.Attributes[ic++].Name), mUnits[3]); // Höhe
					rw[4] = ComputeCmMeasurmentToUserMeasure(xMan.GetNamedDoubleFromAttributes(pce, pce.Attributes[ic++].Name), mUnits[4]); // Länge
					rw[5] = pce.Attributes[ic].InnerText; // Material
				}
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}
		#endregion

		/// <summary>
		/// These column names are the keys CompareRows uses to read cells, so renaming one here
		/// breaks duplicate detection. Captions come from the string manager.
		/// </summary>
		private void SetGridIndexNames()
		{
			try
			{
				mC1FlexGrid.Cols[0].Name = "PartName";
				mC1FlexGrid.Cols[0].Caption = mProj.StringMan.FindStringByKey("Description");
				mC1FlexGrid.Cols[1].Name = "Pieces";
				mC1FlexGrid.Cols[1].Caption = mProj.StringMan.FindStringByKey("Pieces");
				mC1FlexGrid.Cols[2].Name = "Width";
				mC1FlexGrid.Cols[2].Caption = mProj.StringMan.FindStringByKey("Width");
				mC1FlexGrid.Cols[3].Name = "Hight";
				mC1FlexGrid.Cols[3].Caption = mProj.StringMan.FindStringByKey("Hight");
				mC1FlexGrid.Cols[4].Name = "Length";
				mC1FlexGrid.Cols[4].Caption = mProj.StringMan.FindStringByKey("Length");
				mC1FlexGrid.Cols[5].Name = "Material";
				mC1FlexGrid.Cols[5].Caption = mProj.StringMan.FindStringByKey("Material");
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// Returns cm divided by the unit factor. For example, 250 with a factor of 100 gives 2.5.
		/// A factor of zero or less returns the input unchanged, as does an exception.
		/// </summary>
		private double ComputeCmMeasurmentToUserMeasure(double cm, eMeasureUnits unit)
		{
			try
			{
				double factor = ListDefaults.CreateFactorFromUnitForCm(unit);
				if(factor <= 0)
					return cm;
				return cm/factor;
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
				return cm;
			}
		}

		/// <summary>
		/// Appends a row and copies RowData's default values into it in column order. If myVals is
		/// null, the row stays empty. Returns null only after a logged exception.
		/// </summary>
		private Row AddLineToGrid()
		{
			try
			{
				Row tmp = mC1FlexGrid.Rows.Add();
				RowData rData = new RowData(mXman, mUnits);
				if(rData.myVals != null)
				{
					int i = 0;
					foreach(Object o in rData.myVals)
					{
						tmp[i++] = o;
					}
				}
				return tmp;
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
				return null;
			}
		}

		/// <summary>
		/// Indexes past the end or inside the fixed rows are ignored, so "delete last" on a grid
		/// with only fixed rows does nothing.
		/// </summary>
		private void RemoveLineFromGrid(int idx)
		{
			try
			{
				mC1FlexGrid.FinishEditing();
				if(idx >= mC1FlexGrid.Rows.Count)
					return;
				if(idx < mC1FlexGrid.Rows.Fixed)
					return;
				if(idx == 0)
					return;
				mC1FlexGrid.Rows.Remove(idx);
			}
			catch(Exception  exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// A single selected data row goes through RemoveLineFromGrid. A multi-row selection is
		/// removed as a range, for example rows 3 to 5 give a count of 3.
		/// </summary>
		private void RemoveSelectedLineFromGrid()
		{
			try
			{
				// Eine Zeile ist ausgewählt
				int idx = mC1FlexGrid.RowSel;
				if(idx > mC1FlexGrid.Rows.Fixed-1  &&  idx < mC1FlexGrid.Rows.Count &&  mC1FlexGrid.Selection.TopRow == mC1FlexGrid.Selection.BottomRow)
				{
					RemoveLineFromGrid(idx);
					return;
				}
				// Mehr als eine Zeile ist ausgewählt
				if(mC1FlexGrid.Selection.TopRow != mC1FlexGrid.Selection.BottomRow)
				{
					int rCount = mC1FlexGrid.Selection.BottomRow - mC1FlexGrid.Selection.TopRow + 1;
					mC1FlexGrid.Rows.RemoveRange(mC1FlexGrid.Selection.TopRow, rCount);
				}
			}
			catch(Exception  exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// Needs exactly one selected data row with no null cell. Measures are converted back the
		/// same way as in OK before RowData stores them.
		/// </summary>
		private void SaveCurrentGridLineAsStandard()
		{
			try
			{
				mC1FlexGrid.FinishEditing();
				ListsStringManager sMan = mProj.StringMan;
				// Eine Zeile ist ausgewählt
				int idx = mC1FlexGrid.RowSel;
				if(idx > mC1FlexGrid.Rows.Fixed-1  &&  idx < mC1FlexGrid.Rows.Count &&  mC1FlexGrid.Selection.TopRow == mC1FlexGrid.Selection.BottomRow)
				{
					Row tmp = mC1FlexGrid.Rows[idx];
					
					bool fehler = false;
					for(int i = 0; i < mC1FlexGrid.Cols.Count; ++i)
					{
						if(tmp[i] == null)
						{
							fehler = true;
							break;
						}
					}
					if(fehler)
					{
						// A null cell stops the save before any conversion, which avoids the
						// (Double) casts failing on empty cells.
						sMan.ShowMessageBox("NoSave", "", 0, 2);
						return;
					}
					
					RowData rData = new RowData(mProj, new object[] {
						tmp[0], tmp[1], 
						(Double)tmp[2] * ListDefaults.CreateFactorFromUnitForCm(mUnits[2]), 
						(Double)tmp[3] * ListDefaults.CreateFactorFromUnitForCm(mUnits[3]), 
						(Double)tmp[4] * ListDefaults.CreateFactorFromUnitForCm(mUnits[4]), tmp[5]});
					if(!rData.SaveValuesToXmlRootAndDoc(mXman))
					{
						sMan.ShowMessageBox("NoSave", "", 0, 2);
					}
					return;
				}

				// Falsch!
				sMan.ShowMessageBox("SelOneRowOnly", "NoFindRow", 0, 1);
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// Each row is compared with all later rows. Matches are recorded in dList, which is never
		/// cleared, so each duplicate belongs only to the first row that matched it. All matched
		/// indices are then deleted.
		/// </summary>
		private void AvoidDuplicates(bool merge)
		{
			// 1. nach gleichen zeilen suchen
			// 2. die positionen der gleichen speichern
			// 3. die periphere zeile aktualisieren
			try
			{
				// Index 1 is the "Pieces" column; counts are summed there.
				int idx = 1; // die Spalte, an der die Mengeninformation steht !Muss richtig gesetzt sein!

				intCollection dList = new intCollection();
				intCollection rList = new intCollection();
				// Hauptschleife für jede Zeile
				for(int i  = mC1FlexGrid.Rows.Fixed; i < mC1FlexGrid.Rows.Count; ++i)
				{
					Row tmp = mC1FlexGrid.Rows[i];
					// die aktuelle anzahl sichern
					int myCount = (int)tmp[idx];
					int start = myCount;
					// Die inner Schleife
					for(int j  = tmp.Index+1; j < mC1FlexGrid.Rows.Count; ++j)
					{
						// Wurde diese Zeile schon behandelt?
						if(dList.FindVal(mC1FlexGrid.Rows[j].Index) >= 0)
							continue;
						if(CompareRows(tmp, mC1FlexGrid.Rows[j]))
						{
							// ist die Zeile schon enthalten?
							if(dList.FindVal(mC1FlexGrid.Rows[j].Index) >= 0)
								continue;
							dList.Add(mC1FlexGrid.Rows[j].Index);
							// For example, identical rows 2, 3 and 4 with counts 1, 2 and 3 give
							// row 2 a count of 6, and rows 3 and 4 are queued for removal.
							tmp[idx] = myCount += Convert.ToInt32(mC1FlexGrid.Rows[j][idx]);
						}
					}
					// Wenn gleichen Zeilen gefunden wurden den Index wieder hinzufügen
					if(dList.Count > 0)
					{
						// In remove mode, the first row's original count is restored, so in the
						// example above row 2 keeps 1. Because dList is kept across rows, this
						// branch also runs for rows without matches, where start is unchanged.
						if(!merge)
							tmp[idx] = start;
						for(int j = 0;  j < dList.Count; ++j)
						{
							// Die Zeilen in die Zeilenlöschliste eintragen, falls nicht schon drin
							if(rList.FindVal(dList[j].mVal) < 0)
							{
								rList.Add(dList[j]);
							}
						}
					}
				}
				// Jetzt bitte die Liste sortieren
				BubbleSort.Sort(ref rList);
				// die Liste von hinten nach vorne abarbeiten
				int cRows = mC1FlexGrid.Rows.Count;
				// Rows are removed from the highest index down, so each removal leaves the smaller
				// indices still to be removed valid.
				for(int i = rList.Count - 1; i >= 0; --i)
				{
					// die Zeilenreduktion muss bei dem Index mit berücksichtigt werden
					if(rList[i].mVal < cRows)
					{
						mC1FlexGrid.Rows.Remove(mC1FlexGrid.Rows[rList[i].mVal]);
					}
					else
						continue;
				}
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// Two rows are equal when name and material match as strings and length, height and width
		/// are exactly equal as doubles. A null cell throws, and the value returned by
		/// AddErrorToList becomes the result.
		/// </summary>
		private bool CompareRows(Row rw1, Row rw2)
		{
			try
			{
				if( ((Object)rw1["PartName"]).ToString() == ((Object)rw2["PartName"]).ToString())
				{
					if( Convert.ToDouble((Object)rw1["Length"]).CompareTo(Convert.ToDouble((Object)rw2["Length"])) == 0)
					{
						if(Convert.ToDouble((Object)rw1["Hight"]).CompareTo(Convert.ToDouble((Object)rw2["Hight"])) == 0)
						{
							if(Convert.ToDouble((Object)rw1["Width"]).CompareTo(Convert.ToDouble((Object)rw2["Width"])) == 0)
							{
								if(((Object)rw1["Material"]).ToString() == ((Object)rw2["Material"]).ToString())
								{
									return true;
								}
							}
						}
					}
				}
				return false;
			}
			catch(Exception exc)
			{
				return ListError.AddErrorToList(exc);
			}
		}

		/// <summary>
		/// Skips all setup when the project, its defaults or their XML manager is missing, so the
		/// grid then keeps only its fixed rows.
		/// </summary>
		private void EditStockDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(mProj == null || mProj.ProjDefaults == null || mProj.ProjDefaults.XmlMan == null)
					return;
				ExtendLoad87();
				mC1FlexGrid.AutoSizeCols(20);
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		#region Grid Events

		/// <summary>
		/// TopMost is cleared while the material chooser runs and restored afterwards. The chooser
		/// receives the clicked cell and the selected row range r1 to r2.
		/// </summary>
		private void mC1FlexGrid_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			TopMost = false;
			ListGridManager.ChangeMaterial(mC1FlexGrid, e.Col, e.Row, mC1FlexGrid.Selection.r1, mC1FlexGrid.Selection.r2);
			TopMost = true;
		}

		#endregion

		#region Tool Bar

		/// <summary>
		/// Ereignismethode: Eine Schaltfläche auf der Toolbar wurde betätigt
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tBarStock_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Each button maps to exactly one action; an unmatched button does nothing.
			if(e.Button.Equals(tBarBtnAdd))
			{
				AddLineToGrid();
				return;
			}
			if(e.Button.Equals(tBarBtnDelLast))
			{
				RemoveLineFromGrid(mC1FlexGrid.Rows.Count-1);
				return;
			}
			if(e.Button.Equals(tBarBtnDelLine))
			{
				RemoveSelectedLineFromGrid();
				return;
			}
			if(e.Button.Equals(tBarBtnSaveCurrent))
			{
				SaveCurrentGridLineAsStandard();
				return;
			}
		}

		/// <summary>
		/// Tab on the last cell of the last row appends a line. With KeyActionTab set to
		/// MoveAcross, entry can then continue into the new row.
		/// </summary>
		private void mC1FlexGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Tab)
				{
					if(mC1FlexGrid.ColSel == mC1FlexGrid.Cols.Count - 1  && mC1FlexGrid.RowSel == mC1FlexGrid.Rows.Count - 1)
					{
						AddLineToGrid();
					}
				}
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		private void menuItemAddLine_Click(object sender, System.EventArgs e)
		{
			mC1FlexGrid.FinishEditing();
			AddLineToGrid();
		}

		private void menuItemLineStandard_Click(object sender, System.EventArgs e)
		{
			SaveCurrentGridLineAsStandard();
		}

		private void menuItemDelLine_Click(object sender, System.EventArgs e)
		{
			RemoveSelectedLineFromGrid();	
		}

		private void menuItemDelLast_Click(object sender, System.EventArgs e)
		{
			RemoveLineFromGrid(mC1FlexGrid.Rows.Count - 1);	
		}

		/// <summary>
		/// The two menu items behave as a radio pair. Clicking the checked one does nothing;
		/// clicking the other swaps the checks and switches the button image between indices 4 and
		/// 5.
		/// </summary>
		private void menuDuplicates_Click(object sender, System.EventArgs e)
		{
			MenuItem tmp = sender as MenuItem;
			if(tmp == null)
				return;
			bool isCh = tmp.Checked;
			if(tmp.Equals(menuItemMergeDuplicates))
			{
				if(isCh)
					return;
				menuItemMergeDuplicates.Checked = !isCh;
				menuItemRemoveDuplicates.Checked = isCh;
				this.tBarBtnMultiEntry.ImageIndex = 4;
				return;
			}
			if(isCh)
				return;
			this.tBarBtnMultiEntry.ImageIndex = 5;
			this.menuItemMergeDuplicates.Checked = isCh;
			this.menuItemRemoveDuplicates.Checked = !isCh;
	
		}

		/// <summary>
		/// Pending edits are committed before the duplicate pass so that edited counts are summed.
		/// The checked menu item selects merge or remove mode.
		/// </summary>
		private void toolBarExtra_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				if(e.Button.Equals(tBarBtnMultiEntry))
				{
 					mC1FlexGrid.FinishEditing();
					AvoidDuplicates(menuItemMergeDuplicates.Checked);
				}
			}
			catch(Exception exc)
			{
				ListError.AddErrorToList(exc);
			}
		}

		private void mC1FlexGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
		}

		#endregion

	}
}
#endregion
