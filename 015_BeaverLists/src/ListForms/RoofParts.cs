/*
 * Shows roof parts as two editable grids, one for areas and one for lengths, both filled from one
 * roof-parts table that GetDataTables stores in mBaseDataTable. On_LoadList, RefreshGrids and the
 * subtotal checkbox clear both grids and rebuild them. Each rebuild walks the table in order, adds
 * storey and building-section header rows, a subtotal row per section when sums are on, and a
 * closing Total row. The shared field grid names the grid the edit, insert, delete and move
 * handlers act on, and most handlers first set it from keyboard focus. Row edits push their value
 * differences into the first subtotal below and into the Total row. Printing renders the area grid
 * and then the length grid, with IsGridToBeRendered stepping through that order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;

using BeaverDll.Common;
using BeaverLists.Starting;
using BeaverLists.DataSets;
using BeaverLists.CommonList;
using BeaverLists.ListRender;
using static BeaverLists.DataSets.Timbers;

namespace BeaverLists.ListForms
{
	/// <summary>
	/// Summary description for RoofParts.
	/// </summary>
	public class RoofParts : BaseList
	{
		/// <summary>
		/// Created by CreatePreview and replaced once per printed grid in RenderTableFromGrid. The
		/// new-page handler uses it for list headers and does nothing while it is still null.
		/// </summary>
		RenderManager mRenderMan;
        GroupBox grpBoxLen;
        C1FlexGrid mC1FlexGridLen;
        Panel panelBackLen;
        GroupBox grpBoxArea;
        C1FlexGrid mC1FlexGrid;
        Splitter splitter1;
        MainMenu mainMenu1;
        MenuItem menuItem1;
        MenuItem menuItem2;
        MenuItem menuItemArea;
        MenuItem menuItemLength;
        MenuItem menuItemSetNilColsVis;
        CheckBox checkBoxShowNils;
        /// <summary>
        /// The grid the editing, insert, delete and move code works on. The constructor points it
        /// at the area grid. BeforeEdit, AfterEdit, Click, DoubleClick, DelLine and the toolbar
        /// handler reset it to the area grid when that grid holds focus and to the length grid
        /// otherwise. SetGridEditEvents and InsertNewRow use whatever it holds at that moment.
        /// </summary>
        C1FlexGrid grid;
        /// <summary>
        /// The cell value captured by BeforeEdit and read by AfterEdit to get the change that goes
        /// into the sums. It starts as 1 until the first BeforeEdit stores a real value, and a null
        /// cell is stored as an empty string.
        /// </summary>
        object mOldEntry = 1;

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		public RoofParts(ListMDI parent, ListProjekt theProject, CommonList.eListTypes typ):base(parent, theProject, typ)
		{
			InitializeComponent();

            // The menu check reflects the static flag on BaseList, so the choice to hide empty
            // columns carries over between list forms. FinishConstruction below copies this check
            // into the checkbox, so this line must run before it.
            this.menuItemSetNilColsVis.Checked = BaseList.emptyColsNotVisible;
            // Runs after InitializeComponent because it reads the menu item's text and check state
            // and writes list types into the grids' Tags.
            this.FinishConstruction();
			// Toolbar buttons 0 to 6 stay disabled until CreateContextMenu turns them on when edit
			// mode starts.
			this.SetIndividualToolbarBarButtonsEnabled(new int[]{0,1,2,3,4,5,6}, false);
			this.SetNumUpDownVisible(true);

            // Makes the area grid the default target before any focus-aware handler has run.
            grid = mC1FlexGrid;
		}

        private void FinishConstruction()
        {
            this.SuspendLayout();
            this.checkBoxShowNils = new System.Windows.Forms.CheckBox();
            this.checkBoxShowNils.Size = new System.Drawing.Size(192, 24);
            this.checkBoxShowNils.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxShowNils.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            // Places the checkbox 8 pixels in from the left and 26 pixels above the bottom of the
            // client area. The bottom-left anchor keeps it there when the form is resized.
            this.checkBoxShowNils.Location = new Point(this.ClientRectangle.Left + 8, (this.ClientRectangle.Bottom - 26));
            this.checkBoxShowNils.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // The checkbox mirrors the menu item, and both Click events run
            // menuItemSetNilColsVis_Click, so either control toggles the same setting.
            this.checkBoxShowNils.Checked = this.menuItemSetNilColsVis.Checked;
            this.checkBoxShowNils.Text = menuItemSetNilColsVis.Text;

            this.Controls.Add(this.checkBoxShowNils);
            this.checkBoxShowNils.Click += new System.EventHandler(this.menuItemSetNilColsVis_Click);

            // Brought to the front so the grid panel, which the designer code adds to this form,
            // does not cover the checkbox.
            this.checkBoxShowNils.BringToFront();
            this.checkBoxShowNils.Show();
            this.ResumeLayout(false);

            // Tags hold each grid's list type. InsertNewRow, the delete toolbar button and the
            // Delete key cast grid.Tag to eListTypes, so both Tags must be set before any of those
            // run.
            this.mC1FlexGrid.Tag = CommonList.eListTypes.roofArea;
            this.mC1FlexGridLen.Tag = CommonList.eListTypes.roofLen;
        }

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

        /// <summary>
        /// Switches between edit mode and read-only mode for the area grid. It shows or hides the
        /// tolerance and offcut controls, enables toolbar buttons 0 to 6, flips the edit button's
        /// tooltip and rebinds the line menu handlers.
        /// </summary>
        private void CreateContextMenu(bool tolAndOffCutVisible)
        {
            try
            {
                SetTolAndOffCutVisible(tolAndOffCutVisible);
                SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, true);

                // The tooltip text of tbBtnDisCon doubles as the edit-mode state. If it reads
                // "Edit", this call switches it to "stopEdit" and gives the area grid the
                // free-edit context menu. Otherwise it switches back to "Edit" and gives the area
                // grid the limited menu. Each call therefore toggles the mode.
                if (this.tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("Edit"))
                {
                    this.tbBtnDisCon.Enabled = true;
                    this.tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("stopEdit");
                    this.mC1FlexGrid.ContextMenu = this.contextMenuFreeEdit;
                }
                else
                {
                    this.tbBtnDisCon.Enabled = true;
                    this.tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
                    this.mC1FlexGrid.ContextMenu = this.contextMenuLimited;
                }

                // Each handler is removed before it is added, because `-=` with an equal delegate
                // detaches an existing subscription. Repeated calls therefore leave exactly one
                // handler per item. The add-line item is wired to the insert handler, which tells
                // the two apart by sender.
                this.menuItemAddLine.Click -= new EventHandler(this.menuItemInsertLine_Click);
                this.menuItemDelLine.Click -= new EventHandler(this.menuItemDelLine_Click);
                this.menuItemInsertLine.Click -= new EventHandler(this.menuItemInsertLine_Click);
                this.menuItemAddLine.Click += new EventHandler(this.menuItemInsertLine_Click);
                this.menuItemDelLine.Click += new EventHandler(this.menuItemDelLine_Click);
                this.menuItemInsertLine.Click += new EventHandler(this.menuItemInsertLine_Click);
                
                this.menuItemFreeEditProfSel.Visible = false;

                // Sorting stays off in edit mode because the row order carries the section
                // grouping that the subtotal rows depend on.
                this.tbBtnAscend.Enabled = false;
                this.tbBtnSortDescend.Enabled = false;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

		/// <summary>
		/// Handles both the insert-line and add-line menu items. Depending on the item and the
		/// selection, it inserts a row through InsertNewRow or a blank row directly, then tries to
		/// add the row below the selection into the following subtotal and Total rows.
		/// </summary>
		private void menuItemInsertLine_Click(object sender, System.EventArgs e)
		{
			// Clicks from anything other than a menu item, and selections starting at row 1, are
			// ignored.
			if(!(sender is MenuItem) || this.grid.Selection.r1 == 1)
				return;

			MenuItem mItem = sender as MenuItem;

			// index is the row just below the selection. The sum loop further down reads its
			// values, whichever branch inserted the row.
			int anfang, ende, index = this.grid.Selection.r1+1;

			// The insert item goes straight to InsertNewRow, which adjusts subtotal and Total
			// itself, so it returns before the sum loop.
			if(mItem == this.menuItemInsertLine)
			{
				InsertNewRow(this.grid.Selection.r1);
				return;
			}
			else
			{
				// The add item is recognised by matching text, not by reference. It appends a
				// blank row at the end and returns without touching any sums.
				if(mItem.Text == this.menuItemAddLine.Text)
				{
					this.grid.AllowEditing = true;
					this.grid.AllowFreezing = AllowFreezingEnum.Columns;

					Row newRow = this.grid.Rows.Insert(this.grid.Rows.Count);
					newRow.AllowMerging = true;
					newRow.AllowEditing = true;

					CellRange cellrange = this.grid.GetCellRange(newRow.Index,1,newRow.Index,this.grid.Cols.Count-1);
					// A single space rather than an empty string marks the cells as a deliberately
					// blank row. The toolbar insert and the double-click dialog both test for " ".
					cellrange.Data =" ";

					return;
				}

				// Selections in or at the edge of the fixed header rows insert nothing.
				if(this.grid.Selection.r1 <= this.grid.Rows.Fixed)
					return;

				anfang = ListGridManager.GetLastDataRowIndex(grid);
				ende = anfang + 1;

				// When the selection is the last data row, InsertNewRow is called one row past it.
				// Otherwise a blank row is placed directly below the selection. In both cases
				// control then falls through to the sum loop.
				if(ListGridManager.GetLastDataRowIndex(grid) == this.grid.Selection.r1)
					InsertNewRow(ende);
				else
				{
					this.grid.AllowEditing = true;
					this.grid.AllowFreezing = AllowFreezingEnum.Columns;

					Row newRow = this.grid.Rows.Insert(this.grid.Selection.r1+1);
					newRow.AllowMerging = true;
					newRow.AllowEditing = true;

					CellRange cellrange = this.grid.GetCellRange(newRow.Index,1,newRow.Index,this.grid.Cols.Count-1);
					cellrange.Data =" ";
				}
			}

			try
			{
				// For each value column from 2 on, the value in row index is added to the first
				// subtotal row below it and to every row whose Description is exactly the Total
				// label plus a colon. For example, 2.5 in column 3 raises a subtotal of 10 to 12.5
				// and a Total of 40 to 42.5. If any cell holds text that Double.Parse rejects,
				// such as the blank " ", the exception ends the loop and the empty catch keeps
				// whatever was already changed.
				for(int j=2; j<this.grid.Cols.Count; j++)
				{
					// Reset for each column so that each column updates only its own nearest
					// subtotal.
					bool subtotalDone = false;

					string cellText = grid.Rows[index][j].ToString();
					double val = Double.Parse(grid.Rows[index][j].ToString());

					for(int i=index; i<this.grid.Rows.Count; i++)
					{
						Row temp = this.grid.Rows[i];

						if(temp["Description"] != null)
						{
							string today = temp["Description"].ToString();
							if(today == mStrMan.FindStringByKey("Total")+":")
							{
								temp[j] = Double.Parse(temp[j].ToString()) + val;
							}
							else if(subtotalDone == false && temp["Description"].ToString().Contains(mStrMan.FindStringByKey("subTotal")))
							{
								subtotalDone = true;
								temp[j] = Double.Parse(temp[j].ToString()) + val;
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}

			// Moves the selection back to the top-left data cell after the grid has changed.
			this.grid.Select(1,1);
		}

		/// <summary>
		/// Deletes the selected line from whichever grid has focus. It first subtracts the line's
		/// values from the following subtotal and Total rows, then lets ListGridManager remove the
		/// row and rebuild the sums.
		/// </summary>
		private void menuItemDelLine_Click(object sender, System.EventArgs e)
		{
			// Row 1 is never deleted through this menu.
			if(this.grid.Row == 1)
				return;

            // The list type goes with the chosen grid because RemoveLineFromGrid and CreateSumX
            // both take it.
            grid = mC1FlexGrid;
            CommonList.eListTypes type = CommonList.eListTypes.roofArea;
            if (!this.mC1FlexGrid.ContainsFocus)
            {
                grid = mC1FlexGridLen;
                type = CommonList.eListTypes.roofLen;
            }

			try
			{
				// This mirrors the sum loop of the insert handler with subtraction. For example,
				// deleting a row with 4 in column 2 lowers the next subtotal from 9 to 5 and the
				// Total from 30 to 26. A non-numeric cell stops the loop for the columns after it.
				for(int j=2; j<this.grid.Cols.Count; j++)
				{
					bool subtotalDone = false;

					string cellText = this.grid.Rows[this.grid.Row][j].ToString();
					double val = Double.Parse(this.grid.Rows[this.grid.Row][j].ToString());

					for(int i=this.grid.Row; i<this.grid.Rows.Count; i++)
					{
						Row temp = grid.Rows[i];

						if(temp["Description"] != null)
						{
							string today = temp["Description"].ToString();
							if(today == mStrMan.FindStringByKey("Total")+":")
							{
								temp[j] = Double.Parse(temp[j].ToString()) - val;
							}
							else if(subtotalDone == false && temp["Description"].ToString().Contains(mStrMan.FindStringByKey("subTotal")))
							{
								subtotalDone = true;
								temp[j] = Double.Parse(temp[j].ToString()) - val;
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}

            // CreateSumX runs after the removal and starts from the row now at the top of the
            // selection.
            ListGridManager.RemoveLineFromGrid(grid, type, mStrMan);
            ListGridManager.CreateSumX(grid, grid.Selection.r1, type, mProject.ProjDefaults, false, mStrMan);
            this.grid.Select(1, 1);
		}

		/// <summary>
		/// Inserts a line at index through ListGridManager.InsertLineToGrid. It then adds the
		/// inserted row's values, taken from row index+1, to the first subtotal row below and to
		/// the first row whose Description contains the Total label.
		/// </summary>
		private void InsertNewRow(int index)
		{
			try
			{
				// TopMost is lowered while the line is inserted and raised again on both normal
				// exit paths below.
				TopMost = false;

				if(index < this.grid.Rows.Fixed)
					return;

				// Detaches this grid's edit handlers while the line is inserted, so edit events
				// raised during insertion do not change mOldEntry or the sums. Both the failure
				// path and the success path attach them again.
				this.SetGridEditEvents(false);

                // InsertLineToGrid takes no row index, so the target position reaches it only
                // through the selection set here.
                this.grid.Select(index, 0);
                bool ok = ListGridManager.InsertLineToGrid(grid, (CommonList.eListTypes)grid.Tag, mProject);
				
                if(!ok)
				{
					this.SetGridEditEvents(true);
					TopMost = true;
					return;
				}

				this.SetGridEditEvents(true);

				string subTotal = mStrMan.FindStringByKey("subTotal")+":";
				string teTessel = mStrMan.FindStringByKey("Total");
				bool subtotalDone = false;
				Row theInsertedRow = this.grid.Rows[index+1];

				// The walk starts at index and covers columns 2 to Cols.Count-2, so the last
				// column is left alone. For example, a new row with 3 in column 2 takes a subtotal
				// of 7 to 10 and a Total of 20 to 23. The loop stops at the first Total row.
				for(int i=index; i<this.grid.Rows.Count; i++)
					if(this.grid[i,"Description"] != null)
					{
						// Matched with Contains on the subtotal label plus a colon, and only for
						// the first such row below index.
						if(this.grid[i,"Description"].ToString().Contains(subTotal) && !subtotalDone)
						{
							for(int j=2; j<this.grid.Cols.Count-1; j++)
								this.grid[i,j] = Double.Parse(this.grid[i,j].ToString()) + Double.Parse(theInsertedRow[j].ToString());

							subtotalDone = true;
						}

						if(this.grid[i,"Description"].ToString().Contains(teTessel))
						{
							for(int j=2; j<this.grid.Cols.Count-1; j++)
								this.grid[i,j] = Double.Parse(this.grid[i,j].ToString()) + Double.Parse(theInsertedRow[j].ToString());
							break;
						}
					}

				if(ok)
				{
					this.grid.Select(1,1);
					TopMost = true; 
					return;
				}

				this.grid.Select(1,1);
				TopMost = true; 
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Decides whether a cell may be edited. When it may, the current value is kept in
		/// mOldEntry so that AfterEdit can work out the change.
		/// </summary>
		private void mC1FlexGrid_BeforeEdit(object sender, RowColEventArgs e)
		{
            grid = mC1FlexGrid;
            if (!this.mC1FlexGrid.ContainsFocus)
                grid = mC1FlexGridLen;

			try
			{
				// Editing is allowed only when the objects in columns 2 and 3 are not the same and
				// column 1 holds neither the subtotal nor the Total label. Sum rows therefore
				// change only through the difference logic, never by typing into them.
				if(grid[e.Row,2] != grid[e.Row,3] && !grid[e.Row,1].ToString().Contains(mStrMan.FindStringByKey("subTotal")) && !grid[e.Row,1].ToString().Contains(mStrMan.FindStringByKey("Total")))
					mOldEntry = grid[e.Row,e.Col];
				else
					e.Cancel = true;
				
				// A null cell becomes an empty string. Double.Parse in AfterEdit then throws, and
				// its catch leaves the sums unchanged.
				if(mOldEntry == null)
					mOldEntry = string.Empty;
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Adds or removes both edit handlers on the current grid field only, so the other grid
		/// keeps its own subscriptions. The add and remove calls must stay paired, or the handlers
		/// would run twice per edit.
		/// </summary>
		private void SetGridEditEvents(bool startEvents)
		{
			if(startEvents)
			{
				this.grid.AfterEdit +=new RowColEventHandler(mC1FlexGrid_AfterEdit);
				this.grid.BeforeEdit +=new RowColEventHandler(mC1FlexGrid_BeforeEdit);
				return;
			}

			this.grid.AfterEdit -=new RowColEventHandler(mC1FlexGrid_AfterEdit);
			this.grid.BeforeEdit -=new RowColEventHandler(mC1FlexGrid_BeforeEdit);
		}

		/// <summary>
		/// After a numeric cell changes, adds the difference between the new value and mOldEntry to
		/// the first subtotal below and to each Total row.
		/// </summary>
		private void mC1FlexGrid_AfterEdit(object sender, RowColEventArgs e)
		{
            grid = mC1FlexGrid;
            if (!this.mC1FlexGrid.ContainsFocus)
                grid = mC1FlexGridLen;

            // Leaves if the column is missing or the edited cell is null.
            if (!(this.grid.Cols[e.Col] != null && this.grid.Cols[e.Col][e.Row] != null))
                return;

			Column tempCol = grid.Cols[e.Col];

			// Unnamed columns and the Description column carry no sums, so text edits there change
			// nothing.
			if(tempCol.Name == null || tempCol.Name.Length <1)
				return;

			if(tempCol.Name == "Description")
				return;

			try
			{
				bool subtotalDone = false;
				string cellText = grid.Rows[e.Row][tempCol.Index].ToString();
				// For example, an old value of 4.5 and a new value of 6 give a difference of 1.5.
				// If either value is not numeric, the catch skips the whole update.
				double diff = Double.Parse(grid.Rows[e.Row][tempCol.Index].ToString()) - Double.Parse(mOldEntry.ToString());

				// The walk starts at the grid's current row, and the writes go to the grid's
				// current column. The difference itself was read from e.Col.
				for(int i=grid.Row; i<grid.Rows.Count; i++)
				{
					Row temp = grid.Rows[i];

					if(temp["Description"] != null)
					{
						string today = temp["Description"].ToString();
						if(today == mStrMan.FindStringByKey("Total")+":")
						{
							temp[grid.Col] = Double.Parse(temp[grid.Col].ToString()) + diff;
						}
						else if(subtotalDone == false && temp["Description"].ToString().Contains(mStrMan.FindStringByKey("subTotal")))
						{
							subtotalDone = true;
							temp[grid.Col] = Double.Parse(temp[grid.Col].ToString()) + diff;
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Handles the toolbar buttons for move up, move down, edit mode, delete, insert at and
		/// insert at end, each acting on the grid that holds focus.
		/// </summary>
		protected override void toolBarSortAndInsert_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
            grid = mC1FlexGrid;
            if (!this.mC1FlexGrid.ContainsFocus)
                grid = mC1FlexGridLen;

            if (e.Button == tbBtnMoveUp || e.Button == tbBtnMoveDown)
			{
				try
				{
					if(e.Button == this.tbBtnMoveUp)
					{
						// The row above the selection must lie past the first data row. For
						// example, with one fixed row the selection must start at row 3 or lower
						// before it can move up.
						if(grid.Rows.Fixed < grid.Selection.r1-1)
						{
							object abc = grid[grid.Selection.r1-1,"Description"];
							// A selection cannot move up past a row with an empty Description.
							if(abc!=null && abc.ToString() != "")
							{
								// Rows are moved from the top of the selection down, so each row
								// keeps its place relative to the others.
								for(int i=grid.Selection.r1; i<=grid.Selection.r2; i++)
									grid.Rows[i].Move(i-1);
				
								grid.Rows[grid.Selection.r1].Selected = false;
							}
						}
					}
					else
					{
                        // Moving down needs the selection to end before the last data row and
                        // below the fixed rows.
                        if (ListGridManager.GetLastDataRowIndex(grid) > grid.Selection.r2 &&
							grid.Rows.Fixed < grid.Selection.r2)
						{
							// The row below must have text and must not be exactly the subtotal
							// label, so rows cannot move past their section's subtotal. A null
							// Description throws here, and the catch logs it.
							string abc = grid[grid.Selection.r2+1,"Description"].ToString();
							if(abc.ToString() != "" && abc.ToString() != mStrMan.FindStringByKey("subTotal")+":")
							{
								// Rows are moved from the bottom of the selection up, so no moved
								// row lands on one that has not moved yet.
								for(int i=grid.Selection.r2;i>=grid.Selection.r1; i--)
									grid.Rows[i].Move(i+1);
				
								grid.Rows[grid.Selection.r2].Selected = false;
							}
						}
					}
				}
				catch(Exception ex)
				{
                    ListError.AddErrorToList(ex);
				}
				return;
			}
			else if(e.Button == this.tbBtnDisCon)
			{
				// Enters edit mode when the tooltip reads "Edit" or the sums checkbox is enabled.
				// Because the checkbox is disabled in this branch, the next click falls through to
				// the stop-edit branch.
				if(e.Button.ToolTipText == mStrMan.FindStringByKey("Edit") || this.checkBoxCreateSums.Enabled)
				{
					ListGridManager.SetAllowEditingByListe(CommonList.eListTypes.roofArea, this.mC1FlexGrid, this.mStrMan, this.mProject);
					ListGridManager.SetAllowEditingByListe(CommonList.eListTypes.roofLen, this.mC1FlexGridLen, this.mStrMan, this.mProject);
					// CreateContextMenu flips the tooltip and chooses the area grid's context
					// menu. The length grid always gets the free-edit menu in edit mode.
					CreateContextMenu(false); 
					this.mC1FlexGridLen.ContextMenu = this.contextMenuFreeEdit; 
                    this.checkBoxCreateSums.Enabled = false;

					// Marks the lists as changed, so On_SubTotalCheckedChanged asks before
					// rebuilding the grids.
					isChanged = true;
				}
				else if(e.Button.ToolTipText == mStrMan.FindStringByKey("stopEdit"))
				{
					// Leaves edit mode. Both grids become read-only and lose their context menus,
					// and the row-editing buttons that CreateContextMenu had just enabled are
					// turned off again.
					ListGridManager.DisableAllowEditingByListe(CommonList.eListTypes.roofArea, this.mC1FlexGrid, this.mStrMan, this.mProject);
					ListGridManager.DisableAllowEditingByListe(CommonList.eListTypes.roofLen, this.mC1FlexGridLen, this.mStrMan, this.mProject);
					CreateContextMenu(true); 
					this.mC1FlexGrid.ContextMenu = null;
					this.mC1FlexGridLen.ContextMenu = null;
					this.tbBtnInsertAt.Enabled = false;
					this.tbBtnInsertEnd.Enabled = false;
					this.tbBtnMoveDown.Enabled = false;
					this.tbBtnMoveUp.Enabled = false;
					this.tbBtnDeleteAt.Enabled = false;
                    this.checkBoxCreateSums.Visible = true;
                    this.checkBoxCreateSums.Enabled = true;
				}
				return;
			}
			else if(e.Button == tbBtnDeleteAt)
			{
				// Uses the list type stored in the Tag of the active grid.
				CommonList.eListTypes listType = (CommonList.eListTypes)grid.Tag;
				// Any list type other than sawList ends in CreateSumX, which starts from the row
				// now at the top of the selection. For the two roof grids that is always the case.
				ListGridManager.RemoveLineFromGrid(grid, listType, this.mStrMan);
				if(listType == CommonList.eListTypes.sawList)
					ListGridManager.CreateGidSumSawlist87(grid, mStrMan);
				else if((int)listType == 0 ||
						listType == CommonList.eListTypes.threeDArea)
					ListGridManager.CreateSumX(grid,grid.Selection.r1, listType, mProject.ProjDefaults, false, mStrMan);
				else 
					ListGridManager.CreateSumX(grid, grid.Selection.r1, listType, mProject.ProjDefaults, false, mStrMan);

			}
			else if(e.Button == tbBtnInsertAt)
			{
				// When the selection is the last data row, InsertNewRow is called there and the
				// sums are rebuilt from the row after it. Otherwise a selected row that has a
				// Description gets InsertNewRow. A selected row without one gets a blank row
				// pushed in above it.
				int anfang = ListGridManager.GetLastDataRowIndex(grid);

				if(ListGridManager.GetLastDataRowIndex(grid) == grid.Selection.r1)
					InsertNewRow(anfang);
				else
				{
					if(grid.Selection.r1 <= grid.Rows.Fixed)
						return;

					anfang = grid.Selection.r1;

					if(grid[grid.Selection.r1,"Description"] != null &&
						grid[grid.Selection.r1,"Description"].ToString() != ""  &&
						grid[grid.Selection.r1,"Description"].ToString() !=" ")
					{
						InsertNewRow(anfang);
						return;
					}

					grid.AllowEditing = true;
					grid.AllowFreezing = AllowFreezingEnum.Columns;

					Row newRow = grid.Rows.Insert(anfang);
					newRow.AllowMerging = true;
					newRow.AllowEditing = true;

					CellRange cellrange = grid.GetCellRange(newRow.Index,1,newRow.Index,grid.Cols.Count -1);
					cellrange.Data =" ";

					return;
				}

				// Reached only in the last-row case, since every other path has already returned.
				ListGridManager.CreateSumX(grid, anfang+1, (CommonList.eListTypes)grid.Tag, mProject.ProjDefaults, false, mStrMan);
			}
			else if(e.Button == tbBtnInsertEnd)
			{
				// Appends a blank row at the end, filled with " ". It is editable and allowed to
				// merge, and no sums are changed.
				grid.AllowEditing = true;
				grid.AllowFreezing = AllowFreezingEnum.Columns;

				Row newRow = grid.Rows.Insert(grid.Rows.Count);
				newRow.AllowMerging = true;
				newRow.AllowEditing = true;

				CellRange cellrange = grid.GetCellRange(newRow.Index,1,newRow.Index,grid.Cols.Count-1);
				cellrange.Data =" ";
			}
		}

        /// <summary>
        /// Passes the project's tolerance, added length and decimal places to the base class so it
        /// can show or hide those controls. It returns early when there is no project information
        /// or the list type is shifters or wallComp.
        /// </summary>
        private void SetTolAndOffCutVisible(bool visible)
		{
            if (mProject == null || mProject.ProjectInfo == null)
                return;
            
            if (this.mListType == CommonList.eListTypes.shifters ||
                this.mListType == CommonList.eListTypes.wallComp)
                return;

            SetLabelsAndDoubleBoxesVisibleAndValues(visible, mProject.ProjectInfo.mdTol,
                                                mProject.ProjectInfo.mdAddLen, 
                                                mProject.ProjDefaults.DecimalPoints, 
                                                mListType);
		}

        #region InitializeComponent
        /// <summary>
        /// Both grids get the same settings and the same BeforeEdit, AfterEdit, Click, DoubleClick
        /// and KeyDown handlers. Those handlers therefore decide from focus which grid they are
        /// serving. The grids start with 8 rows until a fill replaces them.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofParts));
            this.grpBoxLen = new System.Windows.Forms.GroupBox();
            this.mC1FlexGridLen = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelBackLen = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.grpBoxArea = new System.Windows.Forms.GroupBox();
            this.mC1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemArea = new System.Windows.Forms.MenuItem();
            this.menuItemLength = new System.Windows.Forms.MenuItem();
            this.menuItemSetNilColsVis = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).BeginInit();
            this.grpBoxLen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridLen)).BeginInit();
            this.panelBackLen.SuspendLayout();
            this.grpBoxArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
            this.imageListToolBar.Images.SetKeyName(0, "");
            this.imageListToolBar.Images.SetKeyName(1, "");
            this.imageListToolBar.Images.SetKeyName(2, "");
            this.imageListToolBar.Images.SetKeyName(3, "");
            this.imageListToolBar.Images.SetKeyName(4, "");
            this.imageListToolBar.Images.SetKeyName(5, "");
            this.imageListToolBar.Images.SetKeyName(6, "");
            this.imageListToolBar.Images.SetKeyName(7, "");
            // 
            // toolTipList
            // 
            this.toolTipList.SetToolTip(this.dblBoxCutOff, resources.GetString("dblBoxCutOff.ToolTip"));
            this.toolTipList.SetToolTip(this.dblBoxTol, resources.GetString("dblBoxTol.ToolTip"));
            // 
            // grpBoxLen
            // 
            this.grpBoxLen.Controls.Add(this.mC1FlexGridLen);
            resources.ApplyResources(this.grpBoxLen, "grpBoxLen");
            this.grpBoxLen.Name = "grpBoxLen";
            this.grpBoxLen.TabStop = false;
            // 
            // mC1FlexGridLen
            // 
            this.mC1FlexGridLen.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridLen.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            this.mC1FlexGridLen.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.mC1FlexGridLen.BackColor = System.Drawing.Color.OldLace;
            resources.ApplyResources(this.mC1FlexGridLen, "mC1FlexGridLen");
            this.mC1FlexGridLen.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridLen.Name = "mC1FlexGridLen";
            this.mC1FlexGridLen.Rows.Count = 8;
            this.mC1FlexGridLen.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridLen.Styles"));
            this.mC1FlexGridLen.SelChange += new System.EventHandler(this.mC1FlexGridLen_SelChange);
            this.mC1FlexGridLen.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_BeforeEdit);
            this.mC1FlexGridLen.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
            this.mC1FlexGridLen.Click += new System.EventHandler(this.mC1FlexGrid_Click);
            this.mC1FlexGridLen.DoubleClick += new System.EventHandler(this.mC1FlexGrid_DoubleClick);
            this.mC1FlexGridLen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mC1FlexGrid_KeyDown);
            // 
            // panelBackLen
            // 
            this.panelBackLen.Controls.Add(this.grpBoxLen);
            this.panelBackLen.Controls.Add(this.splitter1);
            this.panelBackLen.Controls.Add(this.grpBoxArea);
            resources.ApplyResources(this.panelBackLen, "panelBackLen");
            this.panelBackLen.Name = "panelBackLen";
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // grpBoxArea
            // 
            this.grpBoxArea.Controls.Add(this.mC1FlexGrid);
            resources.ApplyResources(this.grpBoxArea, "grpBoxArea");
            this.grpBoxArea.Name = "grpBoxArea";
            this.grpBoxArea.TabStop = false;
            // 
            // mC1FlexGrid
            // 
            this.mC1FlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            this.mC1FlexGrid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.mC1FlexGrid.BackColor = System.Drawing.Color.OldLace;
            resources.ApplyResources(this.mC1FlexGrid, "mC1FlexGrid");
            this.mC1FlexGrid.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGrid.Name = "mC1FlexGrid";
            this.mC1FlexGrid.Rows.Count = 8;
            this.mC1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGrid.Styles"));
            this.mC1FlexGrid.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            this.mC1FlexGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_BeforeEdit);
            this.mC1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
            this.mC1FlexGrid.Click += new System.EventHandler(this.mC1FlexGrid_Click);
            this.mC1FlexGrid.DoubleClick += new System.EventHandler(this.mC1FlexGrid_DoubleClick);
            this.mC1FlexGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mC1FlexGrid_KeyDown);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});

            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItemSetNilColsVis});
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemArea,
            this.menuItemLength});
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItemArea
            // 
            this.menuItemArea.Index = 0;
            resources.ApplyResources(this.menuItemArea, "menuItemArea");
            // 
            // menuItemLength
            // 
            this.menuItemLength.Index = 1;
            resources.ApplyResources(this.menuItemLength, "menuItemLength");
            // 
            // menuItemSetNilColsVis
            // 
            this.menuItemSetNilColsVis.Index = 1;
            resources.ApplyResources(this.menuItemSetNilColsVis, "menuItemSetNilColsVis");
            this.menuItemSetNilColsVis.Click += new System.EventHandler(this.menuItemSetNilColsVis_Click);
            // 
            // RoofParts
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelBackLen);
            this.Menu = this.mainMenu1;
            this.Name = "RoofParts";
            this.Controls.SetChildIndex(this.panelBackLen, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).EndInit();
            this.grpBoxLen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridLen)).EndInit();
            this.panelBackLen.ResumeLayout(false);
            this.grpBoxArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Loads the base table again on every call, whatever reloadTables holds, and then shows
        /// the form.
        /// </summary>
        public override void ShowChild(bool reloadTables)
		{
			try
			{
				if(reloadTables == false)
					GetDataTables();
				else
					GetDataTables();

				base.Show();
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				
			}
		}

		/// <summary>
		/// Builds the roof parts table through a TableManager for the current project and stores it
		/// in mBaseDataTable, which both Fill methods read. If this throws, mBaseDataTable keeps
		/// its earlier value.
		/// </summary>
		protected override void GetDataTables()
		{
			try
			{	
				TableManager tableMan = new TableManager(mProject);
				this.mBaseDataTable = tableMan.FillRoofPartsNew87(false);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Builds a print preview of the roof lists. Returns null if prntDoc is null or anything
		/// fails.
		/// </summary>
		public override ListPrintPreview CreatePreview(C1PrintDocument prntDoc)
		{
			try
		{
				if(prntDoc == null)
					return null;

				mPrntDoc = prntDoc;
				CommonList.RoofPrintingDefaulsObject rpdo = new CommonList.RoofPrintingDefaulsObject(CommonList.eListTypes.roofArea, mProject.ProjDefaults.XmlMan);
				// Each column list gets an extra entry at position 0 so that list index i lines up
				// with grid column i, where grid column 0 is the fixed column. The new width
				// entries copy the first width.
				rpdo.ColumnsCaptions.Insert(0, "");
				rpdo.ColumnsVisible.Insert(0, new BeaverDll.Common.intObj(1));
				rpdo.ColumnsWidthPixel.Insert(0, rpdo.ColumnsWidthPixel[0]);
				rpdo.RoofAreaHeaders.Insert(0, "");
				rpdo.RoofAreaVisis.Insert(0, new BeaverDll.Common.intObj(1));
				rpdo.RoofAreaWidths.Insert(0, rpdo.RoofAreaWidths[0]);
				rpdo.MeasureUnitsRoofArea.Insert(0, "");

                // When empty columns are hidden, each grid column's visibility from index 1 up is
                // copied into both the area and the general visibility lists, as 1 for visible and
                // 0 for hidden.
                if(emptyColsNotVisible)
                    for (int i = 1; i < this.mC1FlexGrid.Cols.Count; i++)
                        rpdo.RoofAreaVisis[i].mVal = rpdo.ColumnsVisible[i].mVal = 
                            this.mC1FlexGrid.Cols[i].Visible == true ? 1 : 0;

                // Starts at the area grid, so IsGridToBeRendered next moves on to the length grid.
                mCurrentRenderGrid = ListRender.eRenderGrid.roofArea;
				this.mRenderMan = new RenderManager(this, mPrntDoc, rpdo);
				// Page events are attached only between StartDoc and EndDoc, so header rendering
				// runs only while this document is being built.
				this.SetDocumentEvents();
				this.mPrntDoc.StartDoc();
				this.RenderTableFromGrid(mPrntDoc);
				this.mPrntDoc.EndDoc();
				this.ResetDocumentEvents();

				return ShowSinglePrintPreview(mPrntDoc);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				return null;
			}
		}

		/// <summary>
		/// Renders the page header, with the description block on the first page only or on every
		/// page when DescriptionAllPages is set.
		/// </summary>
		protected override void mPrntDoc_NewPageSetup(C1PrintDocument sender, NewPageSetupEventArgs e)
		{
			try
			{
				if(null==sender)
					return;
				
				int pageCount = sender.PageCount;
				bool renderDescription = pageCount==1 || (pageCount >1 && mProject.ProjDefaults.DescriptionAllPages);

				base.RenderHeader(sender, renderDescription);
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);							
			}
		}

		/// <summary>
		/// Starts each new page with the header of the grid being rendered, as set in
		/// mCurrentRenderGrid.
		/// </summary>
		protected override void mPrntDoc_NewPageStarted(C1PrintDocument sender, NewPageStartedEventArgs e)
		{
			try
			{					
				if(null==sender || null==mRenderMan)
					return;
				
				this.mRenderMan.RenderCurrentListHeader(this.mCurrentRenderGrid);								
			}
			catch(Exception ex)
			{
                ListError.AddErrorToList(ex);							
			}
		}

		/// <summary>
		/// Copies the length grid's column visibility into defObj when empty columns are hidden.
		/// This list has no leading entry, so grid column i maps to index i-1; grid column 3, for
		/// example, sets ColumnsVisible[2].
		/// </summary>
		internal override void SetRoofLenColumsVisibleWithGrid(CommonList.ListPrintingDefaultsObject defObj)
		{
			try
			{
				if(null==defObj)
					return;
									
                if(emptyColsNotVisible)
                    for (int i = 1; i < this.mC1FlexGridLen.Cols.Count; i++)
                        defObj.ColumnsVisible[i-1].mVal = 
                            this.mC1FlexGridLen.Cols[i].Visible == true ? 1 : 0;
			}
			catch(Exception ex)
			{
                ListError.AddErrorToList(ex);							
			}
		}

		/// <summary>
		/// Renders the area grid and then the length grid. Each one is rendered only when it has
		/// rows beyond the fixed ones and its list defaults have ShowOnView equal to 1.
		/// </summary>
		protected override bool RenderTableFromGrid(C1PrintDocument prntDoc)
		{
			try
			{
				if(null==mRenderMan)
					return ListError.AddErrorToList("Kein RenderMan in RoofParts::RenderTableFromGrid");

				if(this.mC1FlexGrid.Rows.Count > this.mC1FlexGrid.Rows.Fixed)
				{
					//Print Area
					mCurrentRenderGrid = ListRender.eRenderGrid.roofArea;
					// This object maps grid column i to list index i-1 and is used here for its
					// ShowOnView value.
					CommonList.ListPrintingDefaultsObject defObjArea = new CommonList.ListPrintingDefaultsObject(CommonList.eListTypes.roofArea, this.mProject.ProjDefaults.XmlMan);
                    if (emptyColsNotVisible)
                        for (int i = 1; i < mC1FlexGrid.Cols.Count; i++)
                            defObjArea.ColumnsVisible[i-1].mVal = mC1FlexGrid.Cols[i].Visible == true ? 1 : 0;

					if(defObjArea.ShowOnView == 1)
					{
						// The printing defaults passed to RenderManager get a leading entry in
						// every column list, the same as in CreatePreview, so their indexes match
						// the grid columns.
						CommonList.RoofPrintingDefaulsObject defObjArea2 = new CommonList.RoofPrintingDefaulsObject(CommonList.eListTypes.roofArea, this.mProject.ProjDefaults.XmlMan);
						defObjArea2.ColumnsCaptions.Insert(0, "");
						defObjArea2.ColumnsVisible.Insert(0, new BeaverDll.Common.intObj(1));
						defObjArea2.ColumnsWidthPixel.Insert(0, defObjArea2.ColumnsWidthPixel[0]);
						defObjArea2.MeasureUnits.Insert(0, "");
						defObjArea2.RoofAreaHeaders.Insert(0, "");
						defObjArea2.RoofAreaVisis.Insert(0, new BeaverDll.Common.intObj(1));
						defObjArea2.RoofAreaWidths.Insert(0, defObjArea2.RoofAreaWidths[0]);
						defObjArea2.MeasureUnitsRoofArea.Insert(0, "");

                        if (emptyColsNotVisible)
                        {
                            for (int i = 1; i < mC1FlexGrid.Cols.Count; i++)
                                defObjArea2.RoofAreaVisis[i].mVal = mC1FlexGrid.Cols[i].Visible == true ? 1 : 0;

                            // The general visibility list starts at index 0 and is filled from the
                            // length grid's columns.
                            for (int i = 0; i < mC1FlexGridLen.Cols.Count; i++)
                                defObjArea2.ColumnsVisible[i].mVal = mC1FlexGridLen.Cols[i].Visible == true ? 1 : 0;
                        }
        
						// A new RenderManager is made per grid, so the page-start handler renders
						// headers with the settings of the grid being printed.
						mRenderMan = new RenderManager(this, mPrntDoc, defObjArea2);
						mRenderMan.RenderTableFromGrid(mC1FlexGrid, ListRender.eRenderGrid.roofArea);
					}
				}
				
				if(this.mC1FlexGridLen.Rows.Count > this.mC1FlexGridLen.Rows.Fixed)
				{
					//Print Len
					mCurrentRenderGrid = ListRender.eRenderGrid.roofLen;
					CommonList.ListPrintingDefaultsObject defObjLen = new CommonList.ListPrintingDefaultsObject(CommonList.eListTypes.roofLen, this.mProject.ProjDefaults.XmlMan);
                    if (emptyColsNotVisible)
                        for (int i = 1; i < mC1FlexGridLen.Cols.Count; i++)
                            defObjLen.ColumnsVisible[i-1].mVal = mC1FlexGridLen.Cols[i].Visible == true ? 1 : 0;

					if(defObjLen.ShowOnView == 1)
					{
						CommonList.RoofPrintingDefaulsObject defObjLen2 = new CommonList.RoofPrintingDefaulsObject(CommonList.eListTypes.roofLen, this.mProject.ProjDefaults.XmlMan);
						defObjLen2.ColumnsCaptions.Insert(0, "");
						defObjLen2.ColumnsVisible.Insert(0, new BeaverDll.Common.intObj(1));
						defObjLen2.ColumnsWidthPixel.Insert(0, defObjLen2.ColumnsWidthPixel[0]);
						defObjLen2.MeasureUnits.Insert(0, "");
						defObjLen2.RoofAreaHeaders.Insert(0, "");
						defObjLen2.RoofAreaVisis.Insert(0, new BeaverDll.Common.intObj(1));
						defObjLen2.RoofAreaWidths.Insert(0, defObjLen2.RoofAreaWidths[0]);
						defObjLen2.MeasureUnitsRoofArea.Insert(0, "");

                        if (emptyColsNotVisible)
                            for (int i = 1; i < mC1FlexGridLen.Cols.Count; i++)
                                defObjLen2.ColumnsVisible[i].mVal = mC1FlexGridLen.Cols[i].Visible == true ? 1 : 0;
        
						mRenderMan = new RenderManager(this, mPrntDoc, defObjLen2);
						mRenderMan.RenderTableFromGrid(mC1FlexGridLen, ListRender.eRenderGrid.roofLen);
					}
				}

                return true;
            }
		    catch(Exception ex)
			{
				return  ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Advances the print state: after roofArea it returns roofLen, and after anything else it
		/// returns noGrid. With the state set to roofArea, the first call returns roofLen and the
		/// second returns noGrid.
		/// </summary>
		public override ListRender.eRenderGrid IsGridToBeRendered(eRenderGrid gridType)
		{
            eRenderGrid back = this.mCurrentRenderGrid;

			switch(this.mCurrentRenderGrid)
			{
				case (eRenderGrid.roofArea):
					mCurrentRenderGrid = eRenderGrid.roofLen;
					back = eRenderGrid.roofLen;
					break;

				default:
                    mCurrentRenderGrid = eRenderGrid.noGrid;
                    back = eRenderGrid.noGrid;
					break;
			}
							    
			return back;	
		}


		/// <summary>
		/// Writes the length grid and then the area grid to XML under the list type name.
		/// LoadProjectFromDisc reads them back in the same order.
		/// </summary>
		public override bool SaveProjectToDisc(ListSaveAndLoader lsal)
		{
			try
			{
				C1FlexGrid[] myGrids = new C1FlexGrid[]{this.mC1FlexGridLen, this.mC1FlexGrid};
				lsal.WriteListToXml(myGrids, this.ListTypeDefinitions.ToString());
				return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

		public override bool LoadProjectFromDisc(ListSaveAndLoader lsal)
		{
			try
			{
                C1FlexGrid[] myGrids = new C1FlexGrid[] { this.mC1FlexGridLen, this.mC1FlexGrid };
				foreach(C1FlexGrid loadGrid in myGrids)
				{
					// Both grids are loaded with the current mListType.
					lsal.FillGridFromXml(loadGrid, this.mListType, mProject);
				}
                // NilColsSetVisible inverts the menu check before applying it. Each load therefore
                // flips the empty-column setting as well as reapplying it to the loaded columns.
                this.NilColsSetVisible();
                return true;
			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Clears both grids, sets the title, takes the subtotal choice from the project
		/// information and fills both grids.
		/// </summary>
		protected override void On_LoadList()
		{
			try
			{
				this.mC1FlexGrid.Clear();
				this.mC1FlexGridLen.Clear();
				SetTitle();
				this.checkBoxCreateSums.Enabled = true;
				this.checkBoxCreateSums.Checked = this.mProject.ProjectInfo.mbCreateSums;
				this.FillRoofAreaTable();
				this.FillRoofLengthTable();
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Rebuilds both grids after the subtotal checkbox changes. If there are unsaved edits and
		/// the user answers No, the checkbox is set back and false is returned.
		/// </summary>
		protected override bool On_SubTotalCheckedChanged(object sender, System.EventArgs e)
		{
			if(this.isChanged == true)
			{
				if(DialogResult.Yes == MessageBox.Show(this.mStrMan.FindStringByKey("ChangesGoBack"), this.mStrMan.FindStringByKey("Achtung"), MessageBoxButtons.YesNo))
				{
					this.ClearGrid(this.mC1FlexGrid);
					this.ClearGrid(this.mC1FlexGridLen);
					this.FillRoofAreaTable();
					this.FillRoofLengthTable();
					this.isChanged = false;
					return true;
				}
			}
			else
			{
                this.ClearGrid(this.mC1FlexGrid);
                this.ClearGrid(this.mC1FlexGridLen);
                this.FillRoofAreaTable();
                this.FillRoofLengthTable();
				return true;
			}
			// Reached only after a No answer. Setting the box back keeps the grids and the
			// checkbox in agreement.
			this.checkBoxCreateSums.Checked = !this.checkBoxCreateSums.Checked;
			return false;
		}

		/// <summary>
		/// Rebuilds both grids and puts the form back into read-only mode. Returns false if
		/// clearing or filling fails.
		/// </summary>
		public override bool RefreshGrids()
		{
			try
			{
                if (!ClearGrid(mC1FlexGrid) || !ClearGrid(mC1FlexGridLen))
                    return false;

                // The length table is filled only if the area fill returns true.
                if (FillRoofAreaTable() && FillRoofLengthTable())
                {
                    ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, this.mStrMan, this.mProject);
                    // CreateContextMenu flips the tooltip, so after the call the tooltip is set to
                    // "Edit" directly. The mode state then always ends up as read-only here.
                    CreateContextMenu(false);
                    this.mC1FlexGrid.ContextMenu = null;
                    this.mC1FlexGridLen.ContextMenu = null;
                    this.checkBoxCreateSums.Enabled = true;
                    this.lblCutOff.Enabled = this.lblTol.Enabled = this.lblDecimals.Enabled =
                        this.dblBoxCutOff.Enabled = this.dblBoxTol.Enabled = this.numUpDownDecimals.Enabled = true;
                    tbBtnDeleteAt.Enabled =
                     tbBtnInsertAt.Enabled = tbBtnInsertEnd.Enabled = tbBtnMoveDown.Enabled =
                     tbBtnMoveUp.Enabled = false;
                    this.tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
                    return true;
                }

			}
			catch(Exception ex)
			{
				return ListError.AddErrorToList(ex);	
			}

			return false;

		}

		/// <summary>
		/// A change of tolerance rebuilds both grids completely.
		/// </summary>
		public override void RefreshGridFromToleranz()
		{
			this.RefreshGrids();
		}

		/// <summary>
		/// Exports the area grid and then the length grid to one new sheet.
		/// </summary>
		public override eResult CreateExcelSheet(ListExports.ExcelExport excel)
		{
			try
			{
                C1FlexGrid[] myGrids = new C1FlexGrid[]{ this.mC1FlexGrid, this.mC1FlexGridLen};
				excel.CreateNewSheet(myGrids);
                return eResult.success;
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
				return eResult.error;
			}
		}

        public override eResult CreateExcelSheetOptimex(ListExports.ExcelExport excel)
        {
            try
            {
                C1FlexGrid[] myGrids = new C1FlexGrid[] { this.mC1FlexGrid, mC1FlexGridLen };
                excel.CreateNewSheet(myGrids);
                return eResult.success;
            }
            catch (Exception ex)
            {
                ListError.AddErrorToList(ex);
                return eResult.error;
            }
        }

		/// <summary>
		/// Returns a new array on each get, area grid first.
		/// </summary>
		public override C1.Win.C1FlexGrid.C1FlexGrid[] MyGrids
		{
			get
			{
                return new C1FlexGrid[] { mC1FlexGrid, mC1FlexGridLen };
			}
		}

		/// <summary>
		/// Fills the area grid from mBaseDataTable. Returns false for a null table without touching
		/// the grid. An empty table, a failed unit setup or an exception leaves the grid
		/// deactivated with a default row.
		/// </summary>
		private bool FillRoofAreaTable()
		{
			try
			{
				// Read here only for mdShowPicture, which controls the optional picture rows.
				RoofPartsParam param = new RoofPartsParam(mProject);

                if (this.mBaseDataTable == null)
                    return false;

				if(mBaseDataTable.Rows.Count <1)
					return DeaktivateGridWithDefaultRow(this.mC1FlexGrid);

				// mListType is left at the type of the table filled last.
				mListType = CommonList.eListTypes.roofArea;
				ListDefaults mDefaults = this.mProject.ProjDefaults;

				// The last fixed row gets the text of each column's unit. Later values are scaled
				// by the same unit factors.
				FormatGridByListType(mDefaults, mC1FlexGrid);
				if(!CreateMeasureUnitForEachColumn(mC1FlexGrid) ||
					!CreateMeasureRowTextsFromGridColumnUnits(mC1FlexGrid, mC1FlexGrid.Rows[mC1FlexGrid.Rows.Fixed-1]))
					return DeaktivateGridWithDefaultRow(mC1FlexGrid);

				bool createSum = this.checkBoxCreateSums.Checked;
				// The summarizer works over the same table and rounding, and it is what
				// CreateSumRow uses to compute the subtotal and Total rows.
				ISummarizer summarize = CommonList.RoofAreaSummarizer.getSummarizer(this.mBaseDataTable, mDefaults.DecimalPoints);
				double rauSum = 0.0, glatt = 0.0, daem = 0.0, einblas=0.0, einblasMit=0.0, einblasMan = 0.0, auSum = 0.0, add = 0.0, DachflaecheSum = 0.0;
				// -1 means no group has started yet, so the first data row emits no subtotal.
				int stryID = -1, bSecID = -1;

				// Rows come in table order. Every change of storey or section closes the previous
				// group with a subtotal, if sums are on, and opens new header rows. For rows
				// (S1,B1),(S1,B1),(S1,B2),(S2,B3) the grid gets S1, B1, two rows, subtotal, B2,
				// one row, subtotal, S2, B3, one row, subtotal, blank, Total, blank. A storey or
				// section that appears in several runs gets headers for each run.
				foreach(RoofPartsRow myRoofRow in mBaseDataTable.Rows)
				{
					// Rows with null values are skipped and do not start a group.
					if(!myRoofRow.ValuesNull())
					{
						if(stryID != myRoofRow.StryID)
						{
							if(stryID > -1 && bSecID > -1)
							{
								if(createSum)
								{
									Row SumRow1 = ListGridManager.CreateSumRow(this.mC1FlexGrid, summarize, stryID, bSecID);
									// intObj(1) marks sum rows. Data rows carry a TagObject
									// instead, so selection highlighting ignores sum rows.
									SumRow1.UserData = new intObj(1);
									SumRow1["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
									SumRow1.StyleNew.BackColor = Color.Wheat;

									// A negative view roof sum is shown as 0.
									if(double.Parse(SumRow1["sightRoof"].ToString())< 0.0)
										SumRow1["sightRoof"] = 0.0;

								}
							}

							AddHeaderRowToFlexGrid(this.mC1FlexGrid, myRoofRow.Storey, CommonList.eCreateTypes.storey, false);
							AddHeaderRowToFlexGrid(this.mC1FlexGrid, myRoofRow.BuildSec, CommonList.eCreateTypes.buildSec, false);
							stryID = myRoofRow.StryID;
							bSecID = myRoofRow.BSecID;
						}

                        if (bSecID != myRoofRow.BSecID)
                        {
                            if (stryID > -1 && bSecID > -1)
                            {
                                if (createSum)
                                {
                                    Row SumRow1 = ListGridManager.CreateSumRow(this.mC1FlexGrid, summarize, stryID, bSecID);
                                    SumRow1.UserData = new intObj(1);
                                    SumRow1["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
                                    SumRow1.StyleNew.BackColor = Color.Wheat;

                                    if (double.Parse(SumRow1["sightRoof"].ToString()) < 0.0)
                                        SumRow1["sightRoof"] = 0.0;
                                }
                            }

                            AddHeaderRowToFlexGrid(this.mC1FlexGrid, myRoofRow.BuildSec, CommonList.eCreateTypes.buildSec, false);
                            bSecID = myRoofRow.BSecID;
                        }

						Row myAreaRow = this.mC1FlexGrid.Rows.Add();
                        Row pictureRow = null;
                        // A picture row follows the data row when pictures are switched on and any
                        // of the rough, sight, insulation, collar insulation or tile pictures
                        // exists. Each picture goes into its own column of that row.
                        if (param.mdShowPicture)
                        {
                            if (!myRoofRow.IsRoughPictureNull() || !myRoofRow.IsSightPictureNull() || !myRoofRow.IsInsulPictureNull() || !myRoofRow.IsInsulCollarsPictureNull() || !myRoofRow.IsTilePictureNull())
                                pictureRow = this.mC1FlexGrid.Rows.Add();
                        }

                        myAreaRow["Description"] = myRoofRow.Name;
						// Each value is scaled by its column's unit factor and rounded to the
						// project's decimal places. Rough 12.3456 with factor 1 and 2 decimals
						// becomes 12.35.
						double val = Math.Round(myRoofRow.Rough * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Rough"), mDefaults.DecimalPoints);
						rauSum += val;
						myAreaRow["Rough"] = val;
                        if (pictureRow != null && !myRoofRow.IsRoughPictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["Rough"].Index, (Image)(Bitmap)myRoofRow.RoughPicture);

                        val = Math.Round(myRoofRow.Sight * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Sight"), mDefaults.DecimalPoints);
						glatt += val;
						myAreaRow["Sight"] = val;
                        if (pictureRow != null && !myRoofRow.IsSightPictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["Sight"].Index, (Image)(Bitmap)myRoofRow.SightPicture);

                        val = Math.Round(myRoofRow.Insul * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaShort"), mDefaults.DecimalPoints);
						daem += val;
						myAreaRow["InsulAreaShort"] = val;
                        if (pictureRow != null && !myRoofRow.IsInsulPictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["InsulAreaShort"].Index, (Image)(Bitmap)myRoofRow.InsulPicture);

                        val = Math.Round(myRoofRow.InsulWithoutBeam * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulAreaWithoutBeam"), mDefaults.DecimalPoints);
						einblas += val;
						myAreaRow["InsulAreaWithoutBeam"] = val;

						val = Math.Round(myRoofRow.InsulCollars * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulCollarsAreaShort"), mDefaults.DecimalPoints);
						einblasMit += val;
						myAreaRow["InsulCollarsAreaShort"] = val;
                        if (pictureRow != null && !myRoofRow.IsInsulCollarsPictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["InsulCollarsAreaShort"].Index, (Image)(Bitmap)myRoofRow.InsulCollarsPicture);

						val = Math.Round(myRoofRow.InsulCollarsWithoutBeam * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "InsulCollarsAreaWithoutBeam"), mDefaults.DecimalPoints);
						einblasMan += val;
						myAreaRow["InsulCollarsAreaWithoutBeam"] = val;

                        val = Math.Round(myRoofRow.Tile * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Tile"), mDefaults.DecimalPoints);
						myAreaRow["Tile"] = val;
                        if (pictureRow != null && !myRoofRow.IsTilePictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["Tile"].Index, (Image)(Bitmap)myRoofRow.TilePicture);
						DachflaecheSum += val;
						
						val = Math.Round(myRoofRow.Aperture * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Apert"), mDefaults.DecimalPoints);
						
						auSum += val;
						myAreaRow["Apert"] = val;

						val = Math.Round(myRoofRow.Sum * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Total"), mDefaults.DecimalPoints);
						add += val;
						myAreaRow["Total"] = val;

						val = Math.Round(myRoofRow.Additnl * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "DormerSide"), mDefaults.DecimalPoints);
						myAreaRow["DormerSide"] = val;

                        val = Math.Round(myRoofRow.sightRoof * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "sightRoof"), mDefaults.DecimalPoints);
                        // Only positive view roof values are shown. Zero or negative values are
                        // written as 0.
                        if (val > 0.0)
                        {
                            DachflaecheSum += val;
                            myAreaRow["sightRoof"] = val;
                        }
                        else
                        {
                            DachflaecheSum = 0.0;
                            myAreaRow["sightRoof"] = 0.0;
                        }
                        if (pictureRow != null && !myRoofRow.IsSightRoofPictureNull())
                            this.mC1FlexGrid.SetCellImage(pictureRow.Index, this.mC1FlexGrid.Cols["sightRoof"].Index, (Image)(Bitmap)myRoofRow.sightRoofPicture);

						// The TreeID stored here is what the SelChange handlers collect and pass
						// to mParentListMdi.HiTim.
						myAreaRow.UserData = new CommonList.TagObject(-1,-1, myRoofRow.TreeID);
					}
				}

				// Closes the last open group, which the loop itself never reaches.
				if(stryID > -1 && bSecID > -1)
				{
					if(createSum)
					{
						Row SumRow1 = ListGridManager.CreateSumRow(this.mC1FlexGrid, summarize, stryID, bSecID);
						SumRow1.UserData = new intObj(1);
						SumRow1["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
						SumRow1.StyleNew.BackColor = Color.Wheat;

						if(double.Parse(SumRow1["sightRoof"].ToString())< 0.0)
							SumRow1["sightRoof"] = 0.0;

					}
				}

				// A blank row separates the data from the Total row, which CreateSumRow builds
				// without storey or section ids.
				this.mC1FlexGrid.Rows.Add();
				Row summeRow = ListGridManager.CreateSumRow(this.mC1FlexGrid, summarize);
				summeRow.UserData = new intObj(1);
				summeRow["Description"] = this.mStrMan.FindStringByKey("Total") + ":";
				summeRow.StyleNew.BackColor = Color.Wheat;

				if(double.Parse(summeRow["sightRoof"].ToString())< 0.0)
					summeRow["sightRoof"] = 0.0;

				// The argument is the inverse of the menu check, so a checked menu item hides
				// columns whose values are all zero.
				ListGridManager.SetGridColumnsVisibleWhereDoubleValuesNil(this.mC1FlexGrid, !this.menuItemSetNilColsVis.Checked);
				this.mC1FlexGrid.AllowEditing = false;
				// The grid stays read-only until edit mode. A trailing blank row follows the
				// Total.
				this.mC1FlexGrid.Rows.Add();
				this.AutoSizeAllGridColumns(mC1FlexGrid, true);
				return true;
			}
			catch(Exception ex)
			{
				DeaktivateGridWithDefaultRow(mC1FlexGrid);
				mC1FlexGrid.AllowEditing = false;
				return ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Fills the length grid the same way as the area grid, with its own summarizer and
		/// columns. Here a null table also deactivates the grid instead of only returning false.
		/// </summary>
		private bool FillRoofLengthTable()
		{
			try
			{
				if(mBaseDataTable == null || mBaseDataTable.Rows.Count <1)
					return DeaktivateGridWithDefaultRow(mC1FlexGridLen);

				mListType = CommonList.eListTypes.roofLen;
				ListDefaults mDefaults = this.mProject.ProjDefaults;

				FormatGridByListType(mDefaults, mC1FlexGridLen);
				if(!CreateMeasureUnitForEachColumn(mC1FlexGridLen) ||
					!CreateMeasureRowTextsFromGridColumnUnits(mC1FlexGridLen, mC1FlexGridLen.Rows[mC1FlexGridLen.Rows.Fixed-1]))
					return DeaktivateGridWithDefaultRow(mC1FlexGridLen);

				bool createSum = this.checkBoxCreateSums.Checked;
				ISummarizer summarize = CommonList.RoofLengthSummarizer.getSummarizer(this.mBaseDataTable, mDefaults.DecimalPoints);
				
				double verLSum = 0.0, verRSum = 0.0, werSum = 0.0, rigdeSum = 0.0, hipSum = 0.0, valSum = 0.0, BruchSum = 0.0, SusSum =0.0, latSum =0.0, batSum=0.0, gegBatSum =0.0, jointSum=0.0;
				double verLAngleSum = 0.0, verRAngleSum = 0.0, eaveLAngleSum = 0.0, eaveRAngleSum = 0.0;
				int stryID = -1, bSecID = -1;

				foreach(RoofPartsRow myRoofRow in mBaseDataTable.Rows)
				{
					if(!myRoofRow.ValuesNull())
					{
						if(stryID != myRoofRow.StryID)
						{
							if(stryID > -1 && bSecID > -1)
							{
								if(createSum)
								{
									Row SumRow1 = ListGridManager.CreateSumRow(this.mC1FlexGridLen, summarize, stryID, bSecID);
									SumRow1.UserData = new intObj(1);
									SumRow1["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
									SumRow1.StyleNew.BackColor = Color.Wheat;
								}
							}

							AddHeaderRowToFlexGrid(this.mC1FlexGridLen, myRoofRow.Storey, CommonList.eCreateTypes.storey, false);
							AddHeaderRowToFlexGrid(this.mC1FlexGridLen, myRoofRow.BuildSec, CommonList.eCreateTypes.buildSec, false);
							stryID = myRoofRow.StryID;
							bSecID = myRoofRow.BSecID;
						}

						if(bSecID != myRoofRow.BSecID)
						{
							if(stryID > -1 && bSecID > -1)
							{
								if(createSum)
								{
									Row SumRow1 = ListGridManager.CreateSumRow(this.mC1FlexGridLen, summarize, stryID, bSecID);
									SumRow1.UserData = new intObj(1);
									SumRow1["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
									SumRow1.StyleNew.BackColor = Color.Wheat;
								}
							}

							AddHeaderRowToFlexGrid(this.mC1FlexGridLen, myRoofRow.BuildSec, CommonList.eCreateTypes.buildSec, false);
							bSecID = myRoofRow.BSecID;
						}

						Row myLenRow = this.mC1FlexGridLen.Rows.Add();
						myLenRow["Description"] = myRoofRow.Name;

						// SetRowObjectValue gets the scaled, rounded value and the running sum by
						// ref. Angles are scaled by their column factor in the same way as
						// lengths.
						ListGridManager.SetRowObjectValue(myLenRow, "VergeLShort", Math.Round(myRoofRow.VergeL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "VergeLShort"), mDefaults.DecimalPoints), ref verLSum);

						ListGridManager.SetRowObjectValue(myLenRow, "VergeRShort", Math.Round(myRoofRow.VergeR * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "VergeRShort"), mDefaults.DecimalPoints), ref verRSum);

						ListGridManager.SetRowObjectValue(myLenRow, "AngleVergeLShort", Math.Round(myRoofRow.angVergL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "AngleVergeLShort"), mDefaults.DecimalPoints), ref verLAngleSum);

						ListGridManager.SetRowObjectValue(myLenRow, "AngleVergeRShort", Math.Round(myRoofRow.angVergR * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "AngleVergeRShort"), mDefaults.DecimalPoints), ref verRAngleSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Eaves", Math.Round(myRoofRow.Eave * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Eaves"), mDefaults.DecimalPoints), ref werSum);

						ListGridManager.SetRowObjectValue(myLenRow, "AngleEaveLShort", Math.Round(myRoofRow.angEaveL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "AngleEaveLShort"), mDefaults.DecimalPoints), ref eaveLAngleSum);

						ListGridManager.SetRowObjectValue(myLenRow, "AngleEaveRShort", Math.Round(myRoofRow.angEaveR * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "AngleEaveRShort"), mDefaults.DecimalPoints), ref eaveRAngleSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Ridge", Math.Round(myRoofRow.Rigde * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Ridge"), mDefaults.DecimalPoints), ref rigdeSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Hip", Math.Round(myRoofRow.Hip * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Hip"), mDefaults.DecimalPoints), ref hipSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Valley", Math.Round(myRoofRow.Valley * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Valley"), mDefaults.DecimalPoints), ref valSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Rip", Math.Round(myRoofRow.Bruch * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Rip"), mDefaults.DecimalPoints), ref BruchSum);

						ListGridManager.SetRowObjectValue(myLenRow, "Suspens", Math.Round(myRoofRow.Suspens * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "Suspens"), mDefaults.DecimalPoints), ref SusSum);

						ListGridManager.SetRowObjectValue(myLenRow, "PentRidge", Math.Round(myRoofRow.PentRidge * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "PentRidge"), mDefaults.DecimalPoints), ref latSum);

						ListGridManager.SetRowObjectValue(myLenRow, "BattenShort", Math.Round(myRoofRow.Batten * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "BattenShort"), mDefaults.DecimalPoints), ref batSum);

						ListGridManager.SetRowObjectValue(myLenRow, "CounterBatShort", Math.Round(myRoofRow.CounterBat * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "CounterBatShort"), mDefaults.DecimalPoints), ref gegBatSum);

						ListGridManager.SetRowObjectValue(myLenRow, "WallJoint", Math.Round(myRoofRow.wallJoint * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridLen, "WallJoint"), mDefaults.DecimalPoints), ref jointSum);

						myLenRow.UserData = new CommonList.TagObject(-1, -1, myRoofRow.TreeID);
					}
				}

				// Closes the last group with a subtotal when sums are on.
				if(stryID > -1 && bSecID > -1)
				{
					if(createSum)
					{
						Row SumRowLen = ListGridManager.CreateSumRow(this.mC1FlexGridLen, summarize, stryID, bSecID);
						SumRowLen.UserData = new intObj(1);
						SumRowLen["Description"] = this.mStrMan.FindStringByKey("subTotal") + ":";
						SumRowLen.StyleNew.BackColor = Color.Wheat;
					}
				}

				// A blank row before the Total and a trailing blank row after it, as in the area
				// grid. Unlike the area grid, no value is clamped at zero.
				this.mC1FlexGridLen.Rows.Add();
				Row summeRow = ListGridManager.CreateSumRow(this.mC1FlexGridLen, summarize);
				summeRow.UserData = new intObj(1);
				summeRow["Description"] = this.mStrMan.FindStringByKey("Total") + ":";
				summeRow.StyleNew.BackColor = Color.Wheat;

				this.mC1FlexGridLen.AllowEditing = false;
				ListGridManager.SetGridColumnsVisibleWhereDoubleValuesNil(this.mC1FlexGridLen, !this.menuItemSetNilColsVis.Checked);
                this.mC1FlexGridLen.Rows.Add();
                this.AutoSizeAllGridColumns(this.mC1FlexGridLen, true);
                return true;
			}
			catch(Exception ex)
			{
				DeaktivateGridWithDefaultRow(mC1FlexGridLen);
				mC1FlexGridLen.AllowEditing = false;
				return ListError.AddErrorToList(ex);
			}
		}

        /// <summary>
        /// Inverts the show-empty-columns choice. The checkbox is synced with the menu, the choice
        /// is applied to both grids, and it is stored in the static BaseList flag that printing
        /// reads through emptyColsNotVisible.
        /// </summary>
        private void NilColsSetVisible()
        {
            try
            {
                this.menuItemSetNilColsVis.Checked = !this.menuItemSetNilColsVis.Checked;
                // The checkbox is set from the menu state, so after a click on either control the
                // checkbox and the menu agree.
                this.checkBoxShowNils.Checked = this.menuItemSetNilColsVis.Checked;
                ListGridManager.SetGridColumnsVisibleWhereDoubleValuesNil(this.mC1FlexGrid, !this.menuItemSetNilColsVis.Checked);
                ListGridManager.SetGridColumnsVisibleWhereDoubleValuesNil(this.mC1FlexGridLen, !this.menuItemSetNilColsVis.Checked);
                BaseList.emptyColsNotVisible = this.menuItemSetNilColsVis.Checked;
            }
            catch(Exception ex)
            {
                ListError.AddErrorToList(ex);
            }
        }

        private void menuItemSetNilColsVis_Click(object sender, EventArgs e)
        {
            this.NilColsSetVisible();
        }

        /// <summary>
        /// Points grid at the area grid when that grid holds focus and at the length grid
        /// otherwise, so that toolbar and key actions after a click hit the grid that was clicked.
        /// </summary>
        private void mC1FlexGrid_Click(object sender, EventArgs e)
        {
            grid = mC1FlexGrid;
            if (!this.grid.ContainsFocus)
                grid = mC1FlexGridLen;
        }

		/// <summary>
		/// Opens a small modal text dialog for column 2 of the selected row and writes the
		/// confirmed text across the row. Sum rows are excluded, and so are rows whose columns 3
		/// and 4 differ when the selected column is locked or is Remark. Every exception is
		/// swallowed.
		/// </summary>
		private void mC1FlexGrid_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
                grid = mC1FlexGrid;
                if (!this.mC1FlexGrid.ContainsFocus)
                    grid = mC1FlexGridLen;

                // Only rows with a value in column 2 are considered.
                if (this.grid[this.grid.RowSel, 2] != null)
                {
                    CellRange myCR = grid.GetCellRange(grid.RowSel, 1, grid.RowSel, grid.Cols.Count - 1);
                    if (myCR.Data.ToString() != " " && this.grid[this.grid.RowSel, 3].ToString() != this.grid[this.grid.RowSel, 4].ToString())
                    {
                        if (!this.grid.Cols[this.grid.ColSel].AllowEditing)
                            return;

                        if ("Remark" == this.grid.Cols[this.grid.ColSel].Name)
                            return;
                    }

                    if (this.grid[grid.RowSel, 1].ToString().Contains(mStrMan.FindStringByKey("subTotal")) ||
                        this.grid[grid.RowSel, 1].ToString().Contains(mStrMan.FindStringByKey("Total")))
                        return;

					int column = 2;

					// The dialog opens only when column 2 is editable, its text is " " or longer
					// than one character, and column 3 matches the last column. That is the shape
					// of a row filled with one text across all columns.
					if(this.grid.Cols[column].AllowEditing)
						if((this.grid[this.grid.RowSel, column].ToString() == " " || this.grid[this.grid.RowSel, column].ToString().Length>1) && this.grid[this.grid.RowSel, column+1] != null
							&& this.grid[this.grid.RowSel, this.grid.Cols.Count - 1] != null
							&& this.grid[this.grid.RowSel, column+1].ToString() == this.grid[this.grid.RowSel, this.grid.Cols.Count - 1].ToString())

						{
							// Word wrap is turned on for the Normal style so that multi-line text
							// entered here wraps in the grid.
							this.grid.Styles.Normal.WordWrap = true;
							TopMost = false;
							Form form = new Form();
                            DevComponents.DotNetBar.ButtonX btn = new DevComponents.DotNetBar.ButtonX();
							btn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
							btn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
							btn.Location = new System.Drawing.Point(325, 156);
							btn.Name = "btnOK";
							btn.Size = new System.Drawing.Size(109, 22);
							btn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
							btn.TabIndex = 2;
							btn.Text = "OK";
							btn.Click +=new System.EventHandler(btn_click);
							btn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);

							DevComponents.DotNetBar.Controls.TextBoxX tbx = new DevComponents.DotNetBar.Controls.TextBoxX();
							tbx.Text = this.grid[this.grid.RowSel, 2].ToString();
							tbx.Location = new System.Drawing.Point(5, 20);
							tbx.Border.Class = "TextBoxBorder";
							tbx.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
							tbx.Location = new System.Drawing.Point(50, 17);
							tbx.Multiline = true;
							tbx.Name = "tbx";
							tbx.Size = new System.Drawing.Size(385, 134);
							tbx.TabIndex = 1;
							tbx.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);

							DevComponents.DotNetBar.LabelX lb =new DevComponents.DotNetBar.LabelX();
							lb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
							lb.Location = new System.Drawing.Point(12, 14);
							lb.Name = "lb";
							lb.Size = new System.Drawing.Size(47, 22);
							lb.TabIndex = 0;
							lb.Text = "Text:";

							form.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
							form.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
							form.ClientSize = new System.Drawing.Size(447, 190);
							form.Controls.Add(btn);
							form.Controls.Add(tbx);
							form.Controls.Add(lb);
							form.Name = "Text";
							form.Text = "Text";

							form.ResumeLayout(false);

							form.Controls.Add(btn);
							form.Controls.Add(lb);
							form.Controls.Add(btn);
							// Only the OK button sets DialogResult.OK, through btn_click. Closing
							// the dialog any other way leaves the row unchanged.
							form.DialogResult = DialogResult.No; 
							form.ShowIcon = false; 
							form.TopMost = true; 
							if(form.ShowDialog() == DialogResult.OK)
							{
								// Writes the text to every cell from column 1 to the last column.
								// It is also stored as the old entry, and the row height grows to
								// fit.
								myCR.Data = tbx.Text;
								mOldEntry = tbx.Text;
								this.grid.AutoSizeRow(this.grid.RowSel);
								this.grid.SetData(myCR, tbx.Text);
							}
							TopMost = true;
						}
				}
			}
			catch(Exception)
			{
			}
		}

        /// <summary>
        /// Setting DialogResult on the parent form closes the modal dialog with OK.
        /// </summary>
        private void btn_click(object sender, EventArgs e)
        {
            ((sender as DevComponents.DotNetBar.ButtonX).Parent as Form).DialogResult = DialogResult.OK;
        }


		/// <summary>
		/// Gathers the TreeIDs from the TagObjects of all selected area rows and passes them to
		/// mParentListMdi.HiTim. Header and sum rows add nothing, and the list may be empty. Rows
		/// after the first are read only when they lie past the fixed rows.
		/// </summary>
		private void mC1FlexGrid_SelChange(object sender, System.EventArgs e)
		{
			if (this.mC1FlexGrid.RowSel < 1)
				return;
            try
            {
                TagObject tagObj = this.mC1FlexGrid.Rows[mC1FlexGrid.Selection.r1].UserData as TagObject;
                System.Collections.Generic.List<int> drawIDs = new System.Collections.Generic.List<int>();
                if (tagObj != null)
                {
                    foreach (int ID in tagObj.mIDs)
                        drawIDs.Add(ID);
                }
                for (int i = mC1FlexGrid.Selection.r1 + 1; i <= mC1FlexGrid.Selection.r2; i++)
                {
                    if (i > mC1FlexGrid.Rows.Fixed)
                    {
                        TagObject loopObj = this.mC1FlexGrid.Rows[i].UserData as TagObject;
                        if (loopObj != null)
                        {
                            foreach (int ID in loopObj.mIDs)
                                drawIDs.Add(ID);
                        }
                    }
                }
                this.mParentListMdi.HiTim.Invoke(drawIDs);
            }
			catch(Exception ex)
			{
                Globals.AddError(ex);
			}
		}

        /// <summary>
        /// Does the same for the length grid, using its own selection.
        /// </summary>
        private void mC1FlexGridLen_SelChange(object sender, System.EventArgs e)
        {
            if (this.mC1FlexGridLen.RowSel < 1)
                return;
            try
            {
                TagObject tagObj = this.mC1FlexGridLen.Rows[mC1FlexGridLen.Selection.r1].UserData as TagObject;
                System.Collections.Generic.List<int> drawIDs = new System.Collections.Generic.List<int>();
                if (tagObj != null)
                {
                    foreach (int ID in tagObj.mIDs)
                        drawIDs.Add(ID);
                }
                for (int i = mC1FlexGridLen.Selection.r1 + 1; i <= mC1FlexGridLen.Selection.r2; i++)
                {
                    if (i > mC1FlexGridLen.Rows.Fixed)
                    {
                        TagObject loopObj = this.mC1FlexGridLen.Rows[i].UserData as TagObject;
                        if (loopObj != null)
                        {
                            foreach (int ID in loopObj.mIDs)
                                drawIDs.Add(ID);
                        }
                    }
                }
                this.mParentListMdi.HiTim.Invoke(drawIDs);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

        /// <summary>
        /// Delete removes the line only in edit mode, when the tooltip reads "stopEdit". It acts on
        /// the grid field, which a focus-aware handler set last, rather than on sender, and then
        /// rebuilds the sums as the toolbar delete does.
        /// </summary>
        private void mC1FlexGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("stopEdit"))
            {
                CommonList.eListTypes listType = (CommonList.eListTypes)grid.Tag;
                ListGridManager.RemoveLineFromGrid(grid, listType, mStrMan);
                if (listType == CommonList.eListTypes.sawList)
                    ListGridManager.CreateGidSumSawlist87(grid, mStrMan);
                else if ((int)listType == 0 ||
                        listType == CommonList.eListTypes.threeDArea)
                    ListGridManager.CreateSumX(grid, grid.Selection.r1, listType, mProject.ProjDefaults, false, mStrMan);
                else
                    ListGridManager.CreateSumX(grid, grid.Selection.r1, listType, mProject.ProjDefaults, false, mStrMan);

            }
        }
	}
}
