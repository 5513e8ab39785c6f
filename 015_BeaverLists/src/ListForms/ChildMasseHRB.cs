/*
 * Shows a project's quantity summary as seven C1FlexGrid tables, each inside its own floater
 * panel: floor-area summary, board totals, outer and inner walls, outer and inner windows and
 * doors, and components. GetDataTables loads the source tables through TableManager.
 * FillAllDataGrids then rebuilds the grids, grouping data rows under storey and building-section
 * header rows and tagging them with a TagObject whose tree IDs SelChange forwards to the parent's
 * HiTim callback. The components grid can be switched into an edit mode from the toolbar; there,
 * AfterEdit recomputes the area and rebuilds the board totals in mAllBoards. Printing walks the
 * grids through a RenderManager, using mCurrentRenderGrid as a shared cursor, and save, load and
 * the exports pass the grids to helpers as ordered arrays.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.ListRender;
using BeaverLists.Starting;
using BeaverDll.Common;
using C1.Win.C1FlexGrid;
using C1.C1PrintDocument;
using FloatControl;
using System.Linq;
using System.Collections.Concurrent;
using MCppLink;
using MCppRoof;
using DevComponents.DotNetBar;
using DoubleEdit;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;


namespace BeaverLists.ListForms
{
    #region ChildMasseHRB
    /// <summary>
    /// Summary description for ChildMasseHRB.
    /// </summary>
    /// 
    public class ChildMasseHRB : BaseList
    {
        #region members
		
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Parent of the seven table items. menuItemAnyTable_Click picks a floater from each item's
		/// Index, so the Index values 0 to 6 set in InitializeComponent must stay in step with that
		/// switch.
		/// </summary>
		private System.Windows.Forms.MenuItem menuItemTables;
		private System.Windows.Forms.MenuItem menuItemSummary;
		private System.Windows.Forms.MenuItem menuItemBoards;
		private System.Windows.Forms.MenuItem menuItemWallsOut;
		private System.Windows.Forms.MenuItem menuItemWallsIn;
		private System.Windows.Forms.MenuItem menuItemApertOut;
		private System.Windows.Forms.MenuItem menuItemApertIn;
		private System.Windows.Forms.MenuItem menuItemComps;
		private System.Windows.Forms.Panel panelBackGround;
		/// <summary>
		/// One floater per grid. FinishAllFloaterConstructions must run DoConstruction on each of
		/// them after InitializeComponent has placed them on panelBackGround.
		/// </summary>
		private FloatControl.Floater floaterSummary;
		private FloatControl.Floater floaterOutWalls;
		private FloatControl.Floater floaterInWalls;
		private FloatControl.Floater floaterOutAperts;
		private FloatControl.Floater floaterInAperts;
		private FloatControl.Floater floaterComps;
		private FloatControl.Floater floaterBoards;
		/// <summary>
		/// Each of the seven grids is tagged with a list type in ExtendConstruction and shares
		/// mC1FlexGrid_SelChange. Only mC1FlexGrid, the components grid, is editable and has
		/// cell-button, double-click and key handlers.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridMasses;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridOuterWalls;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridInnerWalls;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridWinDoorsIn;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridWinDoorsOut;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGridBoardsSum;
		/// <summary>
		/// Components grid, the only grid that edit mode, row moves, inserts and deletes work on.
		/// </summary>
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGrid;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemOrder;
        /// <summary>
        /// Rearranges the floaters into the default tiled layout through btnOrder_Click. The Order
        /// menu item uses the same handler.
        /// </summary>
        private System.Windows.Forms.Button btnOrder;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created on first use by RenderListColumnHeader or RenderTableFromGrid and set back to
        /// null at the end of CreatePreview, so each rendered document gets its own manager.
        /// </summary>
        private ListRender.RenderManager mRenderMan;
        /// <summary>
        /// Cell value captured by mC1FlexGrid_BeforeEdit before an edit starts. It begins as a
        /// boxed 1 and becomes an empty string when the captured cell was null.
        /// </summary>
        private object mOldEntry = 1;
        /// <summary>
        /// Board totals with one DoublesRow per material and thickness, Extra holding the summed
        /// area. FillComponentsGrid and mC1FlexGrid_AfterEdit replace it, and FillBoardSumGrid
        /// reads it. It is null after a components load that found no rows.
        /// </summary>
        private Timbers.DoublesDataTable mAllBoards;
        /// <summary>
        /// Window and door elements for both directions. FillElemsGrid splits them by the OutSide
        /// flag into the outer and inner grids.
        /// </summary>
        private Timbers.WinDoorElemDataTable mAllWinsAndDoors;
        /// <summary>
        /// Wall rows for both directions. FillWallGrids splits them by the Outside flag and adds
        /// them up per building section.
        /// </summary>
        private Timbers.ApetureDataTable mWalls;
        /// <summary>
        /// One row per storey and building section. VAL becomes the floor area and Extra the outer
        /// circumference in the summary grid.
        /// </summary>
        private Timbers.DoublesDataTable mSummaryWalls;
		
		#endregion

		#region construction and deconstruction
        /// <summary>
        /// Builds only the controls. No floater construction, grid tagging or toolbar setup happens
        /// on this path.
        /// </summary>
        public ChildMasseHRB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setup order matters here: InitializeComponent creates the grids and floaters that
        /// FinishAllFloaterConstructions and ExtendConstruction work on. Toolbar buttons 0 to 6
        /// start disabled until CreateContextMenu enables them in edit mode.
        /// </summary>
        public ChildMasseHRB(ListMDI parent, ListProjekt theProject, eListTypes typ)
            : base(parent, theProject, typ)
        {
            InitializeComponent();

            SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, false);
            // Runs after the base constructor, so mProject is expected to be set here for the
            // localized floater captions.
            FinishAllFloaterConstructions();
            mListType = eListTypes.massesHRB;
            // Starts the print cursor at the summary grid, the first grid in the render order.
            mCurrentRenderGrid = ListRender.eRenderGrid.summary;
            ExtendConstruction();

            // The sums checkbox from the base form is not used by this list. RefreshGrids disables
            // it again after each refill.
            checkBoxCreateSums.Visible = false;
            checkBoxCreateSums.Enabled = false;
        }

        /// <summary>
        /// Pairs each grid with a list type by array position and stores it in the grid's Tag. Both
        /// arrays must keep the same length and order; for example, positions 1 and 2 (inner and
        /// outer walls) both map to walls.
        /// </summary>
        private void ExtendConstruction()
        {
            C1FlexGrid[] grids = new C1FlexGrid[]
                        {
                            mC1FlexGridBoardsSum,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridMasses,
                            mC1FlexGrid
                        };
            CommonList.eListTypes[] listTypes = new CommonList.eListTypes[]
                        {
                            CommonList.eListTypes.boards,
                            CommonList.eListTypes.walls,
                            CommonList.eListTypes.walls,
                            CommonList.eListTypes.winsDoors,
                            CommonList.eListTypes.winsDoors,
                            CommonList.eListTypes.summary,
                            CommonList.eListTypes.comps
                        };
            int cnt = 0;
            foreach (C1FlexGrid g in grids)
            {
                // Sorting is switched off because the row order carries meaning: header rows
                // precede their data rows, and total rows come last.
                g.AllowSorting = AllowSortingEnum.None;
                // cnt indexes listTypes in step with the grid being visited. A grid added to one
                // array but not the other would take the wrong type or run past the end of
                // listTypes.
                g.Tag = listTypes[cnt];
                cnt++;
            }
        }
        #endregion

        #region override
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Shifts the selected block r1..r2 of the components grid by one row, up or down. Rows
        /// that the block passes over move to the other side of it. Errors go to ListError instead
        /// of being rethrown.
        /// </summary>
        private void MoveRowUpDown(bool moveUp)
        {
            try
            {
                if (moveUp == true)
                {
                    //grid naturally starts index at fixed amount, but because the user does not know about then the first shifter is at 1
                    //this action is not allowed for the user so we check if the index is smaller as fixed is 
                    if (mC1FlexGrid.Rows.Fixed < mC1FlexGrid.Selection.r1
                        && mC1FlexGrid[mC1FlexGrid.Selection.r1 - 1, 1] != null)//shifters could be after the filled gird. Then there is no row
                    {
                        // Going from the top down, each row takes the slot the previous row just
                        // left. For a selection of 5..7: row 5 moves to 4, row 6 to 5, row 7 to 6,
                        // and the row that was at 4 ends up at 7.
                        for (int i = mC1FlexGrid.Selection.r1; i <= mC1FlexGrid.Selection.r2; i++)
                        {
                            mC1FlexGrid.Rows[i].Move(i - 1);
                        }
                        // After the moves, position r2 holds the row that used to sit above the
                        // block, so its selected flag is cleared.
                        mC1FlexGrid.Rows[mC1FlexGrid.Selection.r2].Selected = false;
                    }
                }
                else
                {
                    // A downward move is allowed only while the block ends before the last data
                    // row that ListGridManager reports.
                    if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) > mC1FlexGrid.Selection.r2
                        && mC1FlexGrid[mC1FlexGrid.Selection.r2 + 1, 1] != null)//shifters could be after the filled gird. Then there is no row
                    {
                        // Going from the bottom up keeps the rows from overtaking each other. For
                        // 5..7: row 7 moves to 8, row 6 to 7, row 5 to 6, and the row that was at
                        // 8 ends up at 5.
                        for (int i = mC1FlexGrid.Selection.r2; i >= mC1FlexGrid.Selection.r1; i--)
                        {
                            mC1FlexGrid.Rows[i].Move(i + 1);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        // Set the labels if built rejection
        private void SetTolAndOffCutVisible(bool visible)
        {
            // Without project info there are no tolerance or extra-length values to show, so
            // nothing changes.
            if (mProject == null || mProject.ProjectInfo == null) return;

            if (mListType == eListTypes.shifters) return;
            if (mListType == eListTypes.wallComp) return;

            // Passes the project tolerance, additional length and decimal places to the base
            // helper, which shows or hides the matching labels and number boxes.
            SetLabelsAndDoubleBoxesVisibleAndValues(visible, mProject.ProjectInfo.mdTol, mProject.ProjectInfo.mdAddLen, mProject.ProjDefaults.DecimalPoints, mListType);
        }
		
        /// <summary>
        /// Switches between edit and view context menus. The tooltip text of tbBtnDisCon serves as
        /// the mode flag: "Edit" means the list is currently in view mode, and it is flipped here
        /// to "stopEdit".
        /// </summary>
        private void CreateContextMenu(bool tolAndOffCutVisible)
        {
            try
            {
                // Enables all seven individual toolbar buttons. When leaving edit mode, the
                // toolbar handler disables most of them again right after this call.
                SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4, 5, 6 }, true);

                if (tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("Edit"))
                {
                    tbBtnDisCon.Enabled = true;
                    tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("stopEdit");
                    mC1FlexGrid.ContextMenu = contextMenuFreeEdit;
                }
                else
                {
                    tbBtnDisCon.Enabled = true;
                    tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
                    mC1FlexGrid.ContextMenu = contextMenuLimited;
                }

                //insert new row and trigger material and material/length dialog designer
                menuItemAddLine.Click -= new EventHandler(menuItemInsertLine_Click);
                // Each handler is removed before it is added, so repeated calls leave one
                // subscription per item. Removing a delegate that was never added does nothing.
                // Add and Insert both route to menuItemInsertLine_Click, which tells them apart by
                // sender.
                menuItemDelLine.Click -= new EventHandler(menuItemDelLine_Click);
                menuItemInsertLine.Click -= new EventHandler(menuItemInsertLine_Click);
                menuItemAddLine.Click += new EventHandler(menuItemInsertLine_Click);
                menuItemDelLine.Click += new EventHandler(menuItemDelLine_Click);
                menuItemInsertLine.Click += new EventHandler(menuItemInsertLine_Click);
                menuItemFreeEditProfSel.Visible = false; //not supported for freeEdit mode 

                // Hides the first entry of the limited menu whenever the menus are rebuilt.
                contextMenuLimited.MenuItems[0].Visible = false;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Context-menu delete. It takes the same path as the toolbar delete button and the Delete
        /// key.
        /// </summary>
        private void menuItemDelLine_Click(object sender, EventArgs e)
        {
            RemoveLine();
        }
        /// <summary>
        /// The Insert item inserts a full row at the selection. The Add item inserts a full row
        /// after the last data row when that row is selected; otherwise it appends a free-text row
        /// at the very end.
        /// </summary>
        private void menuItemInsertLine_Click(Object sender, EventArgs e)
        {
            // Only menu items can drive this handler, because the choice depends on which item
            // sent it.
            if (!(sender is MenuItem)) return;

            if (sender as MenuItem == menuItemInsertLine)
            {
                InsertNewRow(mC1FlexGrid.Selection.r1);
                return;
            }

            // One past the last data row, so the new row follows the last filled row.
            int reference = ListGridManager.GetLastDataRowIndex(mC1FlexGrid) + 1;
            if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) == mC1FlexGrid.Selection.r1)
            {
                InsertNewRow(reference);
                return;
            }

            // A free-text row: editable and mergeable, with every cell from column 1 onward set to
            // a single space. mC1FlexGrid_DoubleClick looks for that space to recognise such rows.
            mC1FlexGrid.AllowEditing = true;
            mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;
            Row newRow = mC1FlexGrid.Rows.Insert(mC1FlexGrid.Rows.Count);

            newRow.AllowMerging = true;
            newRow.AllowEditing = true;

            CellRange cr = mC1FlexGrid.GetCellRange(newRow.Index, 1, newRow.Index, mC1FlexGrid.Cols.Count - 1);
            cr.Data = " ";
        }
        /// <summary>
        /// Inserts a complete row at index through ListGridManager. Edit events are detached during
        /// the insert so BeforeEdit and AfterEdit do not fire on its changes. Afterwards AfterEdit
        /// is called once directly, to recompute the area and board totals.
        /// </summary>
        private void InsertNewRow(int index)
        {
            try
            {
                this.TopMost = false;

                // Indices inside the fixed header rows are ignored.
                if (index < mC1FlexGrid.Rows.Fixed) return;

                SetGridEditEvents(false);

                mC1FlexGrid.Select(index, 0);

                // Works on the current selection, which is why the row at index is selected first.
                ListGridManager.InsertLineToGrid(mC1FlexGrid, mListType, mProject);

                SetGridEditEvents(true);

                // Moves the selection one row below index once the insert is done.
                mC1FlexGrid.Select(index + 1, 0);

                // Null sender and arguments are fine because AfterEdit only reads the grid's
                // current row.
                this.mC1FlexGrid_AfterEdit(null, null);

                this.TopMost = true;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Attaches or detaches the grid's AfterEdit and BeforeEdit handlers. Callers that detach
        /// for an internal change reattach with true afterwards.
        /// </summary>
        private void SetGridEditEvents(bool startEvents)
        {
            if (startEvents)
            {
                mC1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
                mC1FlexGrid.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(mC1FlexGrid_BeforeEdit);
            }
            else
            {
                mC1FlexGrid.AfterEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
                mC1FlexGrid.BeforeEdit -= new C1.Win.C1FlexGrid.RowColEventHandler(mC1FlexGrid_BeforeEdit);
            }
        }
        /// <summary>
        /// Recomputes Area for the current row, then rebuilds the board totals from every
        /// board-tagged row in the grid. A Pieces or Width cell that cannot be parsed throws; the
        /// error goes to Globals and the totals are left as they were.
        /// </summary>
        private void mC1FlexGrid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                Row flex = mC1FlexGrid.Rows[mC1FlexGrid.Row];
                // Pieces and Width are always parsed. Length is optional, and without it Area
                // keeps its old value.
                int piecs = int.Parse(flex["Pieces"].ToString());
                double lengthMtr = 0.0, widthCm = double.Parse(flex["Width"].ToString());
                if (flex["Length"] != null && flex["Length"].ToString() != "")
                {
                    lengthMtr = double.Parse(flex["Length"].ToString());
                    // Area is width × length × 0.0001 × pieces, rounded to the project's decimal
                    // places. For example, Width 60, Length 250 and Pieces 2 give 60 × 250 ×
                    // 0.0001 = 1.5 per piece and an Area of 3.
                    double area1 = widthCm * lengthMtr * 0.0001;
                    flex["Area"] = System.Math.Round(area1 * piecs, mProject.ProjDefaults.DecimalPoints); //m²
                }

                // The board totals are rebuilt from scratch from every board-tagged grid row. If
                // no such row is left, mAllBoards becomes empty and the board grid shows no
                // totals.
                Timbers.DoublesDataTable tableBoards = new Timbers.DoublesDataTable();
                // Only rows whose UserData is a TagObject marked isBoard count, so header, spacer
                // and free-text rows are left out.
                foreach (C1.Win.C1FlexGrid.Row r in mC1FlexGrid.Rows)
                {
                    if (r.UserData != null)
                    {
                        CommonList.TagObject flexType = r.UserData as CommonList.TagObject;
                        if (flexType != null && flexType.isBoard) FillBoardSumTable(tableBoards, r);
                    }
                }
                mAllBoards = tableBoards;
                // Shows the rebuilt totals in the board grid.
                FillBoardSumGrid();
            }
            catch (Exception exc)
            {
                BeaverDll.Common.Globals.AddError(exc);
            }
        }
        /// <summary>
        /// Hands the clicked cell and the selected row range to ListGridManager.ChangeMaterial.
        /// TopMost is cleared while it runs and set again afterwards.
        /// </summary>
        private void mC1FlexGrid_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.TopMost = false;
            ListGridManager.ChangeMaterial(mC1FlexGrid, e.Col, e.Row, mC1FlexGrid.Selection.r1, mC1FlexGrid.Selection.r2);
            this.TopMost = true;
        }
        /// <summary>
        /// Decides whether a cell edit may start, and records the value being replaced.
        /// </summary>
        private void mC1FlexGrid_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Both cells are typed as object, so != compares references. When they differ, the
            // cell's value is kept in mOldEntry; otherwise the edit is cancelled.
            if (mC1FlexGrid[e.Row, 2] != mC1FlexGrid[e.Row, 3])
            {
                mOldEntry = mC1FlexGrid[e.Row, e.Col];
            }
            else e.Cancel = true;

            //if oldEntry is still null or empty would lead to an error in the current columnName comparison check implementation, so set empty string in this case
            if (mOldEntry == null) mOldEntry = string.Empty;
        }
        /// <summary>
        /// Puts the grid back into view mode by removing the context menu and the delete and insert
        /// handlers. Only the timbers list type gets the limited menu back. The timbers and steels
        /// types also get their toolbar and tolerance controls reset.
        /// </summary>
        private void RemoveContextMenu()
        {
            try
            {
                //only enable context menu and so on when there are timbers
                if (mListType == eListTypes.timbers || mListType == eListTypes.steels)
                {
                    // Disables buttons 0 to 4. Edit/stop remains visible only for lists that were
                    // not opened from a file.
                    SetIndividualToolbarBarButtonsEnabled(new int[] { 0, 1, 2, 3, 4 }, false);
                    tbBtnDisCon.Visible = !mParentListMdi.IsOpenedByFile;
                    SetTolAndOffCutVisible(true);
                }

                // Cleared for every list type, so for types other than timbers the grid ends with
                // no context menu.
                mC1FlexGrid.ContextMenu = null;

                //insert new row and trigger material and material/length dialog designer
                menuItemDelLine.Click -= new System.EventHandler(menuItemDelLine_Click);
                menuItemInsertLine.Click -= new System.EventHandler(menuItemInsertLine_Click);

                // The early return leaves non-timber lists without a menu.
                if (mListType != eListTypes.timbers) return;

                mC1FlexGrid.ContextMenu = contextMenuLimited;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Deletion, including any confirmation, is done by ListGridManager using the list type and
        /// string manager.
        /// </summary>
        private void RemoveLine()
        {
            ListGridManager.RemoveLineFromGrid(mC1FlexGrid, mListType, mStrMan);
        }
        /// <summary>
        /// Dispatches the toolbar buttons. Move up and move down return early. The remaining checks
        /// are independent ifs, but each compares against a different button, so at most one of
        /// them acts on a click.
        /// </summary>
        protected override void toolBarSortAndInsert_ButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            //shifter
            if (e.Button == tbBtnMoveUp || e.Button == tbBtnMoveDown)
            {
                MoveRowUpDown(e.Button == tbBtnMoveUp);
                return;
            }

            // The tooltip text is compared before CreateContextMenu flips it, so the branch
            // follows the mode the list was in when the button was clicked.
            if (e.Button == tbBtnDisCon)
            {
                if (e.Button.ToolTipText == mStrMan.FindStringByKey("Edit")) //edit
                {
                    // Entering edit mode: ListGridManager sets the per-column editing rights for
                    // this list type, sorting stays off, and the list is marked as changed.
                    ListGridManager.SetAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);

                    CreateContextMenu(false);
                    tbBtnSortDescend.Enabled = false;
                    tbBtnAscend.Enabled = false;
                    isChanged = true;
                    // Edit events are attached only in edit mode, which is why AfterEdit
                    // recalculation happens only there.
                    SetGridEditEvents(true);
                }
                else if (e.Button.ToolTipText == mStrMan.FindStringByKey("stopEdit")) //no edit = stopEdit
                {
                    // Leaving edit mode: editing rights are withdrawn, and after CreateContextMenu
                    // turns buttons on again, the row tools and sort buttons are switched back
                    // off.
                    ListGridManager.DisableAllowEditingByListe(mListType, mC1FlexGrid, mStrMan, mProject);

                    CreateContextMenu(true);
                    tbBtnInsertAt.Enabled = false;
                    tbBtnInsertEnd.Enabled = false;
                    tbBtnMoveDown.Enabled = false;
                    tbBtnMoveUp.Enabled = false;
                    tbBtnDeleteAt.Enabled = false;
                    tbBtnSortDescend.Enabled = false;
                    tbBtnAscend.Enabled = false;
                }
            }

            // The toolbar delete goes through the same RemoveLine path as the context menu.
            if (e.Button == tbBtnDeleteAt)
            {
                RemoveLine();
            }

            // With the last data row selected, a full row is inserted at that index. Otherwise,
            // the selection must lie below the first data row. A selected row that has a Part text
            // gets a full insert; any other row gets a free-text row in its place.
            if (e.Button == tbBtnInsertAt)
            {
                int reference = ListGridManager.GetLastDataRowIndex(mC1FlexGrid);
                if (ListGridManager.GetLastDataRowIndex(mC1FlexGrid) == mC1FlexGrid.Selection.r1)
                {
                    InsertNewRow(reference);
                }
                else
                {
                    // A selection at or above the row right after the fixed rows ends the click
                    // without inserting.
                    if (mC1FlexGrid.Selection.r1 <= mC1FlexGrid.Rows.Fixed) return;

                    reference = mC1FlexGrid.Selection.r1;

                    //only do the setting and not the insert the line in the middle of grid
                    if (mC1FlexGrid[mC1FlexGrid.Selection.r1, "Part"] != null
                        && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Part"].ToString() != "" && mC1FlexGrid[mC1FlexGrid.Selection.r1, "Part"].ToString() != " ")
                    {
                        // A row with real Part text gets a full data row inserted through
                        // InsertNewRow, including its material dialogs.
                        InsertNewRow(reference);
                        return;
                    }

                    mC1FlexGrid.AllowEditing = true;
                    mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;
                    // Otherwise a free-text row with single-space cells goes in at the selected
                    // position, pushing the selected row down.
                    Row newRow = mC1FlexGrid.Rows.Insert(reference);

                    newRow.AllowMerging = true;
                    newRow.AllowEditing = true;

                    CellRange cr = mC1FlexGrid.GetCellRange(newRow.Index, 1, newRow.Index, mC1FlexGrid.Cols.Count - 1);
                    cr.Data = " ";

                }

            }

            // Always appends a free-text row after the last row, whatever is selected.
            if (e.Button == tbBtnInsertEnd)
            {
                mC1FlexGrid.AllowEditing = true;
                mC1FlexGrid.AllowFreezing = AllowFreezingEnum.Columns;
                Row newRow = mC1FlexGrid.Rows.Insert(mC1FlexGrid.Rows.Count);

                newRow.AllowMerging = true;
                newRow.AllowEditing = true;

                CellRange cr = mC1FlexGrid.GetCellRange(newRow.Index, 1, newRow.Index, mC1FlexGrid.Cols.Count - 1);
                cr.Data = " ";
            }
        }

		#region Component Designer generated code
		
		/// <summary>
		/// Creates the seven grids, each docked in its own floater on panelBackGround, and the
		/// Tables, Exit and Order menus. All grids share the SelChange handler, and every Tables
		/// item goes to menuItemAnyTable_Click. The German FloatText captions set here stay only if
		/// FinishAllFloaterConstructions cannot load a full set of localized captions.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChildMasseHRB));
            this.mC1FlexGridMasses = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGridOuterWalls = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGridInnerWalls = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGridWinDoorsOut = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGridWinDoorsIn = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGridBoardsSum = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mC1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemTables = new System.Windows.Forms.MenuItem();
            this.menuItemSummary = new System.Windows.Forms.MenuItem();
            this.menuItemBoards = new System.Windows.Forms.MenuItem();
            this.menuItemWallsOut = new System.Windows.Forms.MenuItem();
            this.menuItemWallsIn = new System.Windows.Forms.MenuItem();
            this.menuItemApertOut = new System.Windows.Forms.MenuItem();
            this.menuItemApertIn = new System.Windows.Forms.MenuItem();
            this.menuItemComps = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuItemOrder = new System.Windows.Forms.MenuItem();
            this.floaterSummary = new FloatControl.Floater();
            this.floaterOutWalls = new FloatControl.Floater();
            this.floaterInWalls = new FloatControl.Floater();
            this.floaterOutAperts = new FloatControl.Floater();
            this.floaterInAperts = new FloatControl.Floater();
            this.floaterComps = new FloatControl.Floater();
            this.floaterBoards = new FloatControl.Floater();
            this.panelBackGround = new System.Windows.Forms.Panel();
            this.btnOrder = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridMasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridOuterWalls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridInnerWalls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridWinDoorsOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridWinDoorsIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridBoardsSum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).BeginInit();
            this.floaterSummary.SuspendLayout();
            this.floaterOutWalls.SuspendLayout();
            this.floaterInWalls.SuspendLayout();
            this.floaterOutAperts.SuspendLayout();
            this.floaterInAperts.SuspendLayout();
            this.floaterComps.SuspendLayout();
            this.floaterBoards.SuspendLayout();
            this.panelBackGround.SuspendLayout();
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
            // mC1FlexGridMasses
            // 
            this.mC1FlexGridMasses.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridMasses.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridMasses, "mC1FlexGridMasses");
            this.mC1FlexGridMasses.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridMasses.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridMasses.Name = "mC1FlexGridMasses";
            this.mC1FlexGridMasses.Rows.Count = 8;
            this.mC1FlexGridMasses.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridMasses.Styles"));
            this.mC1FlexGridMasses.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGridOuterWalls
            // 
            this.mC1FlexGridOuterWalls.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridOuterWalls.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridOuterWalls, "mC1FlexGridOuterWalls");
            this.mC1FlexGridOuterWalls.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridOuterWalls.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridOuterWalls.Name = "mC1FlexGridOuterWalls";
            this.mC1FlexGridOuterWalls.Rows.Count = 8;
            this.mC1FlexGridOuterWalls.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridOuterWalls.Styles"));
            this.mC1FlexGridOuterWalls.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGridInnerWalls
            // 
            this.mC1FlexGridInnerWalls.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridInnerWalls.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridInnerWalls, "mC1FlexGridInnerWalls");
            this.mC1FlexGridInnerWalls.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridInnerWalls.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridInnerWalls.Name = "mC1FlexGridInnerWalls";
            this.mC1FlexGridInnerWalls.Rows.Count = 8;
            this.mC1FlexGridInnerWalls.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridInnerWalls.Styles"));
            this.mC1FlexGridInnerWalls.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGridWinDoorsOut
            // 
            this.mC1FlexGridWinDoorsOut.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridWinDoorsOut.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridWinDoorsOut, "mC1FlexGridWinDoorsOut");
            this.mC1FlexGridWinDoorsOut.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridWinDoorsOut.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridWinDoorsOut.Name = "mC1FlexGridWinDoorsOut";
            this.mC1FlexGridWinDoorsOut.Rows.Count = 8;
            this.mC1FlexGridWinDoorsOut.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridWinDoorsOut.Styles"));
            this.mC1FlexGridWinDoorsOut.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGridWinDoorsIn
            // 
            this.mC1FlexGridWinDoorsIn.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridWinDoorsIn.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridWinDoorsIn, "mC1FlexGridWinDoorsIn");
            this.mC1FlexGridWinDoorsIn.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridWinDoorsIn.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridWinDoorsIn.Name = "mC1FlexGridWinDoorsIn";
            this.mC1FlexGridWinDoorsIn.Rows.Count = 8;
            this.mC1FlexGridWinDoorsIn.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridWinDoorsIn.Styles"));
            this.mC1FlexGridWinDoorsIn.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGridBoardsSum
            // 
            this.mC1FlexGridBoardsSum.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGridBoardsSum.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGridBoardsSum, "mC1FlexGridBoardsSum");
            this.mC1FlexGridBoardsSum.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGridBoardsSum.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGridBoardsSum.Name = "mC1FlexGridBoardsSum";
            this.mC1FlexGridBoardsSum.Rows.Count = 8;
            this.mC1FlexGridBoardsSum.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGridBoardsSum.Styles"));
            this.mC1FlexGridBoardsSum.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            // 
            // mC1FlexGrid
            // 
            this.mC1FlexGrid.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.mC1FlexGrid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
            resources.ApplyResources(this.mC1FlexGrid, "mC1FlexGrid");
            this.mC1FlexGrid.BackColor = System.Drawing.Color.OldLace;
            this.mC1FlexGrid.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.mC1FlexGrid.Name = "mC1FlexGrid";
            this.mC1FlexGrid.Rows.Count = 8;
            this.mC1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("mC1FlexGrid.Styles"));
            this.mC1FlexGrid.SelChange += new System.EventHandler(this.mC1FlexGrid_SelChange);
            this.mC1FlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_CellButtonClick);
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
            this.menuItemTables,
            this.menuItemExit,
            this.menuItemOrder});
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItemTables
            // 
            this.menuItemTables.Index = 0;
            this.menuItemTables.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSummary,
            this.menuItemBoards,
            this.menuItemWallsOut,
            this.menuItemWallsIn,
            this.menuItemApertOut,
            this.menuItemApertIn,
            this.menuItemComps});
            resources.ApplyResources(this.menuItemTables, "menuItemTables");
            // 
            // menuItemSummary
            // 
            this.menuItemSummary.Index = 0;
            resources.ApplyResources(this.menuItemSummary, "menuItemSummary");
            this.menuItemSummary.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemBoards
            // 
            this.menuItemBoards.Index = 1;
            resources.ApplyResources(this.menuItemBoards, "menuItemBoards");
            this.menuItemBoards.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemWallsOut
            // 
            this.menuItemWallsOut.Index = 2;
            resources.ApplyResources(this.menuItemWallsOut, "menuItemWallsOut");
            this.menuItemWallsOut.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemWallsIn
            // 
            this.menuItemWallsIn.Index = 3;
            resources.ApplyResources(this.menuItemWallsIn, "menuItemWallsIn");
            this.menuItemWallsIn.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemApertOut
            // 
            this.menuItemApertOut.Index = 4;
            resources.ApplyResources(this.menuItemApertOut, "menuItemApertOut");
            this.menuItemApertOut.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemApertIn
            // 
            this.menuItemApertIn.Index = 5;
            resources.ApplyResources(this.menuItemApertIn, "menuItemApertIn");
            this.menuItemApertIn.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemComps
            // 
            this.menuItemComps.Index = 6;
            resources.ApplyResources(this.menuItemComps, "menuItemComps");
            this.menuItemComps.Click += new System.EventHandler(this.menuItemAnyTable_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 1;
            resources.ApplyResources(this.menuItemExit, "menuItemExit");
            this.menuItemExit.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // menuItemOrder
            // 
            this.menuItemOrder.Index = 2;
            resources.ApplyResources(this.menuItemOrder, "menuItemOrder");
            this.menuItemOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // floaterSummary
            // 
            this.floaterSummary.BackColor = System.Drawing.Color.Wheat;
            this.floaterSummary.Controls.Add(this.mC1FlexGridMasses);
            this.floaterSummary.FloaterMinHeigth = 36;
            this.floaterSummary.FloaterMinWidth = 60;
            this.floaterSummary.FloatText = "Übersicht";
            resources.ApplyResources(this.floaterSummary, "floaterSummary");
            this.floaterSummary.Name = "floaterSummary";
            // 
            // floaterOutWalls
            // 
            this.floaterOutWalls.BackColor = System.Drawing.Color.Wheat;
            this.floaterOutWalls.Controls.Add(this.mC1FlexGridOuterWalls);
            this.floaterOutWalls.FloaterMinHeigth = 36;
            this.floaterOutWalls.FloaterMinWidth = 60;
            this.floaterOutWalls.FloatText = "Außenwände";
            resources.ApplyResources(this.floaterOutWalls, "floaterOutWalls");
            this.floaterOutWalls.Name = "floaterOutWalls";
            // 
            // floaterInWalls
            // 
            this.floaterInWalls.BackColor = System.Drawing.Color.Wheat;
            this.floaterInWalls.Controls.Add(this.mC1FlexGridInnerWalls);
            this.floaterInWalls.FloaterMinHeigth = 36;
            this.floaterInWalls.FloaterMinWidth = 60;
            this.floaterInWalls.FloatText = "Innenwände";
            resources.ApplyResources(this.floaterInWalls, "floaterInWalls");
            this.floaterInWalls.Name = "floaterInWalls";
            // 
            // floaterOutAperts
            // 
            this.floaterOutAperts.BackColor = System.Drawing.Color.Wheat;
            this.floaterOutAperts.Controls.Add(this.mC1FlexGridWinDoorsOut);
            this.floaterOutAperts.FloaterMinHeigth = 36;
            this.floaterOutAperts.FloaterMinWidth = 60;
            this.floaterOutAperts.FloatText = "Fenster / Türen aussen";
            resources.ApplyResources(this.floaterOutAperts, "floaterOutAperts");
            this.floaterOutAperts.Name = "floaterOutAperts";
            // 
            // floaterInAperts
            // 
            this.floaterInAperts.BackColor = System.Drawing.Color.Wheat;
            this.floaterInAperts.Controls.Add(this.mC1FlexGridWinDoorsIn);
            this.floaterInAperts.FloaterMinHeigth = 36;
            this.floaterInAperts.FloaterMinWidth = 60;
            this.floaterInAperts.FloatText = "Fenster / Türen innen";
            resources.ApplyResources(this.floaterInAperts, "floaterInAperts");
            this.floaterInAperts.Name = "floaterInAperts";
            // 
            // floaterComps
            // 
            this.floaterComps.BackColor = System.Drawing.Color.Wheat;
            this.floaterComps.Controls.Add(this.mC1FlexGrid);
            this.floaterComps.FloaterMinHeigth = 36;
            this.floaterComps.FloaterMinWidth = 60;
            this.floaterComps.FloatText = "Bauteile";
            resources.ApplyResources(this.floaterComps, "floaterComps");
            this.floaterComps.Name = "floaterComps";
            // 
            // floaterBoards
            // 
            this.floaterBoards.BackColor = System.Drawing.Color.Wheat;
            this.floaterBoards.Controls.Add(this.mC1FlexGridBoardsSum);
            this.floaterBoards.FloaterMinHeigth = 36;
            this.floaterBoards.FloaterMinWidth = 60;
            this.floaterBoards.FloatText = "Übersicht Platten";
            resources.ApplyResources(this.floaterBoards, "floaterBoards");
            this.floaterBoards.Name = "floaterBoards";
            // 
            // panelBackGround
            // 
            resources.ApplyResources(this.panelBackGround, "panelBackGround");
            this.panelBackGround.Controls.Add(this.floaterSummary);
            this.panelBackGround.Controls.Add(this.floaterBoards);
            this.panelBackGround.Controls.Add(this.floaterOutWalls);
            this.panelBackGround.Controls.Add(this.floaterOutAperts);
            this.panelBackGround.Controls.Add(this.floaterInWalls);
            this.panelBackGround.Controls.Add(this.floaterInAperts);
            this.panelBackGround.Controls.Add(this.floaterComps);
            this.panelBackGround.Name = "panelBackGround";
            // 
            // btnOrder
            // 
            resources.ApplyResources(this.btnOrder, "btnOrder");
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Click += new System.EventHandler(this.btnOrder_Click);
            // 
            // ChildMasseHRB
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOrder);
            this.Controls.Add(this.panelBackGround);
            this.Menu = this.mainMenu1;
            this.Name = "ChildMasseHRB";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.ChildMasseHRB_Closed);
            this.Controls.SetChildIndex(this.panelBackGround, 0);
            this.Controls.SetChildIndex(this.btnOrder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownDecimals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridMasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridOuterWalls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridInnerWalls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridWinDoorsOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridWinDoorsIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGridBoardsSum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).EndInit();
            this.floaterSummary.ResumeLayout(false);
            this.floaterOutWalls.ResumeLayout(false);
            this.floaterInWalls.ResumeLayout(false);
            this.floaterOutAperts.ResumeLayout(false);
            this.floaterInAperts.ResumeLayout(false);
            this.floaterComps.ResumeLayout(false);
            this.floaterBoards.ResumeLayout(false);
            this.panelBackGround.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Refills every grid and, on success, returns the form to view mode. Toolbar editing tools
        /// and tolerance controls are disabled, and the edit button tooltip is reset to "Edit" so
        /// the next click enters edit mode. When filling fails, the controls are left as they were
        /// and false is returned.
        /// </summary>
        public override bool RefreshGrids()
        {
            bool refreshOK;
            try
            {
                if (FillAllDataGrids())
                {
                    // Clears the context menu and handlers that edit mode may have attached.
                    RemoveContextMenu();
                    checkBoxCreateSums.Enabled = false;

                    lblTol.Enabled = lblCutOff.Enabled = lblDecimals.Enabled = dblBoxCutOff.Enabled = dblBoxTol.Enabled = numUpDownDecimals.Enabled = false;
                    tbBtnMoveUp.Enabled = tbBtnMoveDown.Enabled = tbBtnInsertEnd.Enabled = tbBtnInsertAt.Enabled = tbBtnDeleteAt.Enabled = tbBtnAscend.Enabled = tbBtnSortDescend.Enabled = false;
                    // The tooltip is the edit-mode flag read by the toolbar handler and
                    // CreateContextMenu, so it must be reset together with the disabled buttons.
                    tbBtnDisCon.ToolTipText = mStrMan.FindStringByKey("Edit");
                    refreshOK = true;
                }
                else refreshOK = false;
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                refreshOK = false;
            }

            return refreshOK;
        }

        protected override void btnClose_Click(object sender, System.EventArgs e)
        {
            // OK is set before closing. ChildMasseHRB_Closed then sets DialogResult to Cancel when
            // the Closed event fires.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            CloseMasseList();
        }

        /// <summary>
        /// Passes the grids to the editor export in this order: outer walls, outer openings, inner
        /// walls, inner openings, summary, boards, components. This differs from the order used by
        /// the other exports. Any exception turns into eResult.error.
        /// </summary>
        public override CommonList.eResult CreateEditorExport(ListExports.EditorExport edit)
        {
            try
            {
                // The array order is the order the export receives the tables in.
                C1.Win.C1FlexGrid.C1FlexGrid[] arrTotal = new C1.Win.C1FlexGrid.C1FlexGrid[]
                {
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGrid
                };
                edit.CreateEditorExportForMasses(arrTotal);
                return CommonList.eResult.success;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return CommonList.eResult.error;
            }
        }

        /// <summary>
        /// Adds one sheet built from the seven grids, in the same order as MyGrids and the save and
        /// load arrays. Exceptions are logged and reported as eResult.error.
        /// </summary>
        public override CommonList.eResult CreateExcelSheet(ListExports.ExcelExport excel)
        {
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid[] arrTotal = new C1.Win.C1FlexGrid.C1FlexGrid[]
                {
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGrid
                };
                excel.CreateNewSheet(arrTotal);
                return CommonList.eResult.success;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return CommonList.eResult.error;
            }
        }
        /// <summary>
        /// Uses the same grids, order and CreateNewSheet call as CreateExcelSheet.
        /// </summary>
        public override CommonList.eResult CreateExcelSheetOptimex(ListExports.ExcelExport excel)
        {
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid[] arrTotal = new C1.Win.C1FlexGrid.C1FlexGrid[]
                {
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGrid
                };
                excel.CreateNewSheet(arrTotal);
                return CommonList.eResult.success;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return CommonList.eResult.error;
            }
        }
        //used for exporting data from grids to external programs
        public override C1FlexGrid[] MyGrids
        {
            // Builds a new array on each call, so callers cannot change the form's grid set
            // through it.
            get
            {
                return new C1.Win.C1FlexGrid.C1FlexGrid[]
                {
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGrid
                };
            }
        }
        /// <summary>
        /// Reloads the data tables unless the list was opened from a file, then shows the form and
        /// puts focus on the components grid. Grids are not refilled here; RefreshGrids and
        /// On_LoadList do that.
        /// </summary>
        public override void ShowChild(bool reload)
        {
            if (mParentListMdi == null) return;

            if (!mParentListMdi.IsOpenedByFile)
            {
                if (reload == false) GetDataTables();
                else GetDataTables();
            }
            this.Show();
            mC1FlexGrid.Focus();
        }
        /// <summary>
        /// Loads the components, window and door, wall-summary and wall tables from the project
        /// through TableManager. If one load throws, the tables after it keep their previous values
        /// and the error is logged.
        /// </summary>
        protected override void GetDataTables()
        {
            try
            {
                TableManager tab = new TableManager(mProject);
                // The components table goes into the base field mBaseDataTable, which
                // FillComponentsGrid reads.
                mBaseDataTable = tab.FillHrbCompsTable87(false, -1);
                mAllWinsAndDoors = tab.FillElementsTable87();
                mSummaryWalls = tab.FillSumTableWallAreaAndLength87();
                mWalls = tab.FillWallsTable87();

            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        // New Page Setup
        protected override void mPrntDoc_NewPageSetup(C1PrintDocument sender,
            NewPageSetupEventArgs e)
        {
            try
            {
                if (sender == null) return;
                //in case of render/print whole masslist show description on every new page, else show description only on first page
                int pageCnt = sender.PageCount;

                // Page 1 always gets the description. Later pages get it only when
                // DescriptionAllPages is set; page 3 with that setting off gets the header without
                // a description.
                bool showDescription = pageCnt == 1 || (pageCnt > 1 && mProject.ProjDefaults.DescriptionAllPages);
                base.RenderHeader(sender, showDescription);
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
            }
        }
        // New Page Started
        protected override void mPrntDoc_NewPageStarted(C1PrintDocument sender,
            NewPageStartedEventArgs e)
        {
            try
            {
                if (null == sender) return;
                // Repeats the column header of the grid named by mCurrentRenderGrid at the top of
                // each new page.
                RenderListColumnHeader(sender);
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Renders all visible grids into prntDoc between StartDoc and EndDoc, then opens a
        /// preview. The printing defaults are re-read from the project's XML manager on each call.
        /// It returns null on a null document, on a failed render (after a message box) or on an
        /// exception.
        /// </summary>
        public override ListPrintPreview CreatePreview(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                if (prntDoc == null) return null;

                // A fresh defaults object replaces any earlier one, so the inserts below never
                // pile up across previews.
                mDefaultsObj = new CommonList.MassesListPrintingDefaultsHrbObject(mListType, mProject.ProjDefaults.XmlMan);

                if (mListType == eListTypes.massesHRB)
                {
                    // A blank leading column is inserted at index 0 into each related list,
                    // header, visibility and width, so that index i still points to the same
                    // column in all three. For example, five headers become six, with "" first.
                    mDefaultsObj.SumHeaders.Insert(0, String.Empty);
                    mDefaultsObj.SumVisibles.Insert(0, new intObj(1));
                    mDefaultsObj.SumWidth.Insert(0, mDefaultsObj.BoardWidth[0]);//für die Spalte Projektdaten muss das ganzen auch gemacht werden, weil sie ja neu eingefügt wird

                    mDefaultsObj.ColumnsCaptions.Insert(0, String.Empty);
                    mDefaultsObj.ColumnsVisible.Insert(0, new intObj(1));
                    // The width is read before the insert happens, so the new column 0 and the
                    // shifted column 1 end up with the same pixel width.
                    mDefaultsObj.ColumnsWidthPixel.Insert(0, mDefaultsObj.ColumnsWidthPixel[0]);//für die Spalte Projektdaten muss das ganzen auch gemacht werden, weil sie ja neu eingefügt wird
                }

                mPrntDoc = prntDoc;

                // Resets the cursor so the first page header belongs to the summary grid.
                mCurrentRenderGrid = ListRender.eRenderGrid.summary;

                //setting up own events
                SetDocumentEvents();

                //Call StartDoc method so that the following pages could be added to the same document
                mPrntDoc.StartDoc();

                //createPreview == print to screen --> always set NewPageStarted and NewPageSetUp so that beaverlogo and date appears at top of screen
                bool ok = RenderTableFromGrid(mPrntDoc);

                //Call EndDoc method to mark all pages have been added
                mPrntDoc.EndDoc();
                //reset event handlers that were set before
                ResetDocumentEvents();
                mRenderMan = null;//--> there is a new instance created for each document that is rendered ( to file , to printer or to preview)

                // ok comes from RenderTableFromGrid, which returns true unless an exception was
                // logged.
                if (ok)
                {
                    ListPrintPreview p = ShowSinglePrintPreview(mPrntDoc);
                    return p;
                }
                else
                {
                    MessageBox.Show("Some Error Occured!!!!!!!!!");
                    return null;
                }
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return null;
            }
        }
        /// <summary>
        /// Prints the column header for the current grid through the render manager. When the
        /// summary is hidden, it first moves the cursor to the first grid shown in the order
        /// boards, walls, windows/doors, components. It returns false when no grid is shown at all.
        /// </summary>
        public override bool RenderListColumnHeader(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                // The return value is whatever ListError.AddErrorToList gives back for the
                // message.
                if (prntDoc == null) return CommonList.ListError.AddErrorToList("prntDoc == null! ChildMassesHRB::RenderListColumnHeader");
                InitMassDefaultObj();

                // The cast needs mDefaultsObj to be a MassesListPrintingDefaultsHrbObject, which
                // InitMassDefaultObj and CreatePreview both create.
                if (mRenderMan == null) mRenderMan = new ListRender.RenderManager(this, prntDoc, (CommonList.MassesListPrintingDefaultsHrbObject)mDefaultsObj);
                //setting the render grid needed in MoveToNextGrid --> signifies which grid to render the column header for
                if (mDefaultsObj.ShowOnViewSummary == 0)
                {
                    // Example: summary 0, boards 0, walls 1 sets the cursor to wallsOut. With the
                    // summary shown, the cursor is left as it is.
                    if (mDefaultsObj.ShowOnViewBoards == 0)
                    {
                        if (mDefaultsObj.ShowOnViewWall == 0)
                        {
                            if (mDefaultsObj.ShowOnViewWinDoor == 0)
                            {
                                if (mDefaultsObj.ShowOnViewComps == 0) return false;
                                else mCurrentRenderGrid = eRenderGrid.comps;
                            }
                            else mCurrentRenderGrid = eRenderGrid.winsDoorsOut;
                        }
                        else mCurrentRenderGrid = eRenderGrid.wallsOut;
                    }
                    else mCurrentRenderGrid = eRenderGrid.boards;
                }
                // Renders the header for whichever grid the cursor names.
                mRenderMan.RenderCurrentListHeader(mCurrentRenderGrid);
                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Renders each grid into the document in a fixed order: summary, boards, outer walls,
        /// outer openings, inner walls, inner openings, components. A grid is rendered only when
        /// its ShowOnView flag is 1 and, apart from the summary, it holds rows beyond its fixed
        /// ones.
        /// </summary>
        protected override bool RenderTableFromGrid(C1.C1PrintDocument.C1PrintDocument prntDoc)
        {
            try
            {
                if (mRenderMan == null) mRenderMan = new ListRender.RenderManager(this, prntDoc, (CommonList.MassesListPrintingDefaultsHrbObject)mDefaultsObj);
                // InitMassDefaultObj creates the defaults only when none exist yet.
                InitMassDefaultObj();

                // The summary depends only on its flag, because a summary that could not be filled
                // still holds a default row.
                if (mDefaultsObj.ShowOnViewSummary == 1) mRenderMan.RenderTableFromGrid(mC1FlexGridMasses, eRenderGrid.summary);
                // The cursor is set before each render call so the header repeated on new pages
                // belongs to the grid being rendered.
                if (mC1FlexGridBoardsSum.Rows.Count > mC1FlexGridBoardsSum.Rows.Fixed && mDefaultsObj.ShowOnViewBoards == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.boards;
                    mRenderMan.RenderTableFromGrid(mC1FlexGridBoardsSum, mCurrentRenderGrid);
                }
                if (mC1FlexGridOuterWalls.Rows.Count > mC1FlexGridOuterWalls.Rows.Fixed && mDefaultsObj.ShowOnViewWall == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.wallsOut;
                    mRenderMan.RenderTableFromGrid(mC1FlexGridOuterWalls, mCurrentRenderGrid);
                }
                if (mC1FlexGridWinDoorsOut.Rows.Count > mC1FlexGridOuterWalls.Rows.Fixed && mDefaultsObj.ShowOnViewWinDoor == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.winsDoorsOut;
                    mRenderMan.RenderTableFromGrid(mC1FlexGridWinDoorsOut, mCurrentRenderGrid);
                }
                if (mC1FlexGridInnerWalls.Rows.Count > mC1FlexGridInnerWalls.Rows.Fixed && mDefaultsObj.ShowOnViewWall == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.wallsIn;
                    mRenderMan.RenderTableFromGrid(mC1FlexGridInnerWalls, mCurrentRenderGrid);
                }
                if (mC1FlexGridWinDoorsIn.Rows.Count > mC1FlexGridWinDoorsIn.Rows.Fixed && mDefaultsObj.ShowOnViewWinDoor == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.winsDoorsIn;
                    mRenderMan.RenderTableFromGrid(mC1FlexGridWinDoorsIn, mCurrentRenderGrid);
                }
                if (mC1FlexGrid.Rows.Count > mC1FlexGrid.Rows.Fixed && mDefaultsObj.ShowOnViewComps == 1)
                {
                    mCurrentRenderGrid = eRenderGrid.comps;
                    mRenderMan.RenderTableFromGrid(mC1FlexGrid, mCurrentRenderGrid);
                }
                // Returns true whether or not any grid was rendered. Only an exception gives the
                // logged result instead.
                return true;
            }
            catch (Exception exc)
            {
                return ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Moves the cursor to the next grid in MoveToNextGrid's sequence and returns it if it has
        /// enough fixed rows: at least 2 for boards, at least 1 for the others. Otherwise it calls
        /// itself again from that grid to skip it. The sequence ends at components, after which
        /// nothing is returned.
        /// </summary>
        public override ListRender.eRenderGrid IsGridToBeRendered(eRenderGrid gridType)
        {
            try
            {
                // MoveToNextGrid also updates mCurrentRenderGrid, which the switch below reads.
                eRenderGrid ret = MoveToNextGrid(gridType);

                switch (mCurrentRenderGrid)
                {
                    case eRenderGrid.boards:
                        // Example: coming from summary the cursor moves to boards. With 2 fixed
                        // rows boards is returned; otherwise the search continues from boards to
                        // wallsOut.
                        if (mC1FlexGridBoardsSum.Rows.Fixed >= 2) return ret;
                        else return IsGridToBeRendered(eRenderGrid.boards);
                    case eRenderGrid.wallsOut:
                        if (mC1FlexGridOuterWalls.Rows.Fixed >= 1) return ret;
                        else return IsGridToBeRendered(eRenderGrid.wallsOut);
                    case eRenderGrid.wallsIn:
                        if (mC1FlexGridInnerWalls.Rows.Fixed >= 1) return ret;
                        else return IsGridToBeRendered(eRenderGrid.wallsIn);
                    case eRenderGrid.winsDoorsOut:
                        if (mC1FlexGridWinDoorsOut.Rows.Fixed >= 1) return ret;
                        else return IsGridToBeRendered(eRenderGrid.winsDoorsOut);
                    case eRenderGrid.winsDoorsIn:
                        if (mC1FlexGridWinDoorsIn.Rows.Fixed >= 1) return ret;
                        else return IsGridToBeRendered(eRenderGrid.winsDoorsIn);
                    case eRenderGrid.comps:
                        if (mC1FlexGrid.Rows.Fixed >= 1) return ret;
                        else return IsGridToBeRendered(eRenderGrid.comps);
                    // Reached after components or for any other value. The cursor is set to
                    // nothing so rendering stops.
                    default:
                        mCurrentRenderGrid = ListRender.eRenderGrid.nothing;
                        return ListRender.eRenderGrid.nothing;
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
                return ListRender.eRenderGrid.nothing;
            }
        }

        /// <summary>
        /// Writes all seven grids to XML under this list's type name. The array order matches the
        /// one LoadProjectFromDisc uses.
        /// </summary>
        public override bool SaveProjectToDisc(CommonList.ListSaveAndLoader lsal)
        {
            try
            {
                C1FlexGrid[] arrFlexGrid = new C1FlexGrid[]{
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGrid
                };

                // Exceptions return the result of ListError.AddErrorToList rather than a plain
                // false.
                lsal.WriteListToXml(arrFlexGrid, ListTypeDefinitions.ToString());
                return true;
            }
            catch (Exception exc)
            {
                return CommonList.ListError.AddErrorToList(exc);
            }
        }

        /// <summary>
        /// Fills each grid from XML in turn, in the same order the save writes them, using the list
        /// type and project for formatting.
        /// </summary>
        public override bool LoadProjectFromDisc(CommonList.ListSaveAndLoader lsal)
        {
            try
            {
                C1FlexGrid[] arrFlexGrid = new C1FlexGrid[]{
                            mC1FlexGridMasses,
                            mC1FlexGridBoardsSum,
                            mC1FlexGridOuterWalls,
                            mC1FlexGridWinDoorsOut,
                            mC1FlexGridInnerWalls,
                            mC1FlexGridWinDoorsIn,
                            mC1FlexGrid
                };
                // A failure on one grid stops the loop, leaving the later grids unfilled, and the
                // error is logged.
                foreach (C1FlexGrid flex in arrFlexGrid) lsal.FillGridFromXml(flex, mListType, mProject);
                return true;
            }
            catch (Exception exc)
            {
                return CommonList.ListError.AddErrorToList(exc);
            }
        }
        protected override void On_LoadList()
        {
            try
            {
                //fill all datagrids --> chghanged Layout onwards the Summaigrid needs Data To have a line width and so on
                //if not the line has no width
                SetTitle();
                // Grids are filled first so that the floater layout that follows sees filled
                // grids.
                FillAllDataGrids();
                // Applies the default tiled layout. Null arguments are fine because the handler
                // ignores them.
                btnOrder_Click(null, null);
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        #region must be after initComponents()!!
        /// <summary>
        /// Must run after InitializeComponent: each floater is built against the parent it was
        /// given there. Then, when a localized caption exists for every floater, the German
        /// FloatText captions are replaced.
        /// </summary>
        private void FinishAllFloaterConstructions()
        {
            try
            {
                floaterSummary.DoConstruction(floaterSummary.Parent);
                floaterBoards.DoConstruction(floaterBoards.Parent);
                floaterOutWalls.DoConstruction(floaterOutWalls.Parent);
                floaterInWalls.DoConstruction(floaterInWalls.Parent);
                floaterOutAperts.DoConstruction(floaterOutAperts.Parent);
                floaterInAperts.DoConstruction(floaterInAperts.Parent);
                floaterComps.DoConstruction(floaterComps.Parent);

                // Without a string manager, the designer captions stay.
                if (mProject == null || mProject.StringMan == null) return;

                // The key order matches arrFloater below, position by position: OverView goes to
                // the summary, Parts to components, and so on.
                StringCollection strColl = mProject.StringMan.GetRangeByKeys(new string[] {"OverView",
                                                                            "BoardsSmry",
                                                                            "OutSdWalls",
                                                                            "InsideWalls",
                                                                            "ApertsOut",
                                                                            "ApertsIn",
                                                                            "Parts"});
                Floater[] arrFloater = new Floater[]
                {
                            floaterSummary,
                            floaterBoards,
                            floaterOutWalls,
                            floaterInWalls,
                            floaterOutAperts,
                            floaterInAperts,
                            floaterComps
                };
                // Captions are applied only when exactly seven strings come back, so a partial set
                // never mislabels a floater.
                if (strColl == null || strColl.Count != arrFloater.Length) return;

                int cnt = 0;
                foreach (string s in strColl)
                {
                    arrFloater[cnt].FloatText = s;
                    cnt++;
                }
            }
            catch (Exception exc)
            {
                ListError.AddErrorToList(exc);
            }
        }
        #endregion
        #endregion

        #region methods
        /// <summary>
        /// closes the child
        /// </summary>
        private void CloseMasseList()
        {
            this.Close();
        }
        /// <summary>
        /// Clears the grids and refills them in order. FillBoardSumGrid must come after
        /// FillComponentsGrid because it reads the mAllBoards that the components pass builds. The
        /// results of the individual fills are ignored; only a failed clear or an exception returns
        /// false.
        /// </summary>
        private bool FillAllDataGrids()
        {
            try
            {
                // ClearGrids leaves the board grid alone, so only FillBoardSumGrid resets that
                // one.
                if (!ClearGrids()) return false;
                FillSummaryGrid();
                FillComponentsGrid();
                FillElemsGrid(CommonList.eWallTyp.inner);
                FillElemsGrid(CommonList.eWallTyp.outer);
                FillWallGrids(CommonList.eWallTyp.outer);
                FillWallGrids(CommonList.eWallTyp.inner);
                FillBoardSumGrid();
                return true;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Clears six grids through the base ClearGrid. The board totals grid is not part of this
        /// set.
        /// </summary>
        private bool ClearGrids()
        {
            try
            {
                ClearGrid(mC1FlexGrid);
                ClearGrid(mC1FlexGridMasses);
                ClearGrid(mC1FlexGridOuterWalls);
                ClearGrid(mC1FlexGridInnerWalls);
                ClearGrid(mC1FlexGridWinDoorsOut);
                ClearGrid(mC1FlexGridWinDoorsIn);
                return true;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Ends any cell edit in progress on grid. Exceptions return the logged result.
        /// </summary>
        private bool EndGridEditing(C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            try
            {
                grid.FinishEditing(true);
                return true;
            }
            catch (Exception exc)
            {
                return CommonList.ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Fills the summary grid from mSummaryWalls: a storey header, then one row per building
        /// section with floor area and outer circumference, then a total row. Missing members,
        /// empty data or a failed format leaves the grid with its default row.
        /// </summary>
        private bool FillSummaryGrid()
        {
            try
            {
                if (!AreMembersInit()) return false;

                if (mSummaryWalls == null || mSummaryWalls.Rows.Count < 1)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGridMasses);
                }

                CommonList.ListDefaults defs = mProject.ProjDefaults;

                if (!FormatGridByListType(defs, mC1FlexGridMasses)) return DeaktivateGridWithDefaultRow(mC1FlexGridMasses);
                // The last fixed row receives the unit texts built from each column's unit.
                if (!CreateMeasureUnitForEachColumn(mC1FlexGridMasses) || !CreateMeasureRowTextsFromGridColumnUnits(mC1FlexGridMasses, mC1FlexGridMasses.Rows[mC1FlexGridMasses.Rows.Fixed - 1]))
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGridMasses);
                }
                // Rows are expected in storey, then building-section order, each differing from
                // the previous one in storey or section, so that every data row gets its own grid
                // row.
                double umfang = 0.0, area = 0.0; int oldStoreyMain = -1; int oldBSecMain = -1;
                Row newRow = null;
                foreach (Timbers.DoublesRow r in mSummaryWalls.Rows)
                {
                    newRow = null;
                    // A new storey adds a storey header and starts a row for its first building
                    // section. Both trackers are updated, so the section check below does not add
                    // a second row.
                    if (oldStoreyMain != r.StryID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGridMasses, r.Storey, CommonList.eCreateTypes.storey);
                        newRow = mC1FlexGridMasses.Rows.Add();
                        newRow["Summary"] = r.BuildSec;
                        oldStoreyMain = r.StryID;
                        oldBSecMain = r.BSecID;
                    }
                    if (oldBSecMain != r.BSecID)
                    {
                        if (newRow == null) newRow = mC1FlexGridMasses.Rows.Add();
                        newRow["Summary"] = r.BuildSec;
                        oldBSecMain = r.BSecID;
                    }
                    // The value is converted by the column's unit factor and then rounded. With
                    // factor 1 and two decimals, VAL 40.127 becomes 40.13.
                    double factor = System.Math.Round(r.VAL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridMasses, "FloorArea"),
                    defs.DecimalPoints);
                    newRow["FloorArea"] = factor;
                    area += factor;
                    // Extra is converted and rounded the same way for the circumference column.
                    double factor1 = System.Math.Round(r.Extra * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridMasses, "CircumfrzOutW"), defs.DecimalPoints);
                    newRow["CircumfrzOutW"] = factor1;
                    umfang += factor1;

                    // Carries the tree ID that SelChange hands to the parent when this row is
                    // selected.
                    newRow.UserData = new CommonList.TagObject(-1, -1, r.TreeID);
                }

                // The totals add up values that are already rounded. For example, 40.13 and 25.5
                // give a FloorArea total of 65.63.
                Row total = mC1FlexGridMasses.Rows.Add();
                total[0] = mProject.StringMan.FindStringByKey("Total") + ":";
                total["FloorArea"] = Math.Round(area, defs.DecimalPoints);
                total["CircumfrzOutW"] = Math.Round(umfang, defs.DecimalPoints);
                total.StyleNew.BackColor = Color.Wheat;

                mC1FlexGridMasses.AllowEditing = false;
                mC1FlexGridMasses.AllowSorting = AllowSortingEnum.None;
                AutoSizeAllGridColumns(mC1FlexGridMasses, true);
                return true;
            }
            catch (Exception exc)
            {
                mC1FlexGridMasses.AllowEditing = false;
                DeaktivateGridWithDefaultRow(mC1FlexGridMasses);
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Fills the components grid from mBaseDataTable, merging matching parts within a building
        /// section and collecting boards into the board totals table. Rows for boards are merged by
        /// position and add up area. Other rows are merged by width and height and add up length.
        /// </summary>
        private bool FillComponentsGrid()
        {
            try
            {
                // An empty components table also clears mAllBoards, so FillBoardSumGrid shows its
                // default row.
                if (mBaseDataTable == null || mBaseDataTable.Rows.Count < 1)
                {
                    mAllBoards = null;
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }
                CommonList.ListDefaults defs = mProject.ProjDefaults;
                // Editing is allowed only while the grid is built and is switched off at the end.
                mC1FlexGrid.AllowEditing = true;
                if (!FormatGridByListType(defs, mC1FlexGrid)) return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                if (!CreateMeasureUnitForEachColumn(mC1FlexGrid) || !CreateMeasureRowTextsFromGridColumnUnits(mC1FlexGrid, mC1FlexGrid.Rows[mC1FlexGrid.Rows.Fixed - 1]))
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGrid);
                }

                //any new timber element, that must be filled to the grid, created a new grid row
                Timbers.DoublesDataTable tableBoards = new Timbers.DoublesDataTable();
                int oldStoreyMain = -1; int oldBSecMain = -1;

                foreach (Timbers.TimberRow tr in mBaseDataTable.Rows)
                {
                    // Rows whose MachNo is one of these two values are treated as boards.
                    bool isBoard = tr.MachNo == 10129 || tr.MachNo == 10506;
                    if (isBoard)
                    {
                        // Every board also goes into the board totals, merged there by material
                        // and thickness.
                        FillBoardSumTable(tableBoards, tr);
                    }
                    //oldstorey describes/holds the last rowindex/storey that will be searched for the same row material --> saving time
                    if (oldStoreyMain != tr.StryID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, tr.Storey, CommonList.eCreateTypes.storey);
                        AddHeaderRowToFlexGrid(mC1FlexGrid, tr.BuildSec, CommonList.eCreateTypes.buildSec);
                        oldStoreyMain = (int)tr.StryID;
                        oldBSecMain = tr.BSecID;
                    }
                    //we do not look for elements which are in another storey but we look for elements that have the same bsec id or are in another bsec other then previous element
                    if (oldBSecMain != tr.BSecID)
                    {
                        AddHeaderRowToFlexGrid(mC1FlexGrid, tr.BuildSec, CommonList.eCreateTypes.buildSec);
                        oldBSecMain = (int)tr.BSecID;
                    }

                    bool isNew = true;
                    Row searchRow = null;
                    // The search scans the whole grid, starting one row past the fixed rows, and
                    // the first match wins.
                    for (int i = mC1FlexGrid.Rows.Fixed + 1; i < mC1FlexGrid.Rows.Count; i++)
                    {
                        searchRow = mC1FlexGrid.Rows[i];
                        if (searchRow.UserData != null)
                        {
                            CommonList.TagObject flexType = searchRow.UserData as CommonList.TagObject;
                            try
                            {
                                if (flexType == null) continue;
                                // miVal holds the building-section ID, so merges never cross
                                // building sections.
                                if (flexType.miVal != oldBSecMain) continue;
                                if ((string)searchRow["Material"] != tr.Material) continue;
                                // A board merges only into a board row with the same Pos value.
                                if (isBoard && flexType.isBoard)
                                {
                                    if (flexType.miPos != (int)tr.Pos) continue;

                                    //incrementation material pieces and area
                                    int tmp = (int)searchRow["Pieces"];
                                    searchRow["Pieces"] = ++tmp;
                                    double val = (double)searchRow["Area"];
                                    val += tr.Qm * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Area");
                                    searchRow["Area"] = System.Math.Round(val, defs.DecimalPoints);
                                    flexType.mIDs.Add(tr.TreeID);
                                    isNew = false;
                                    break;
                                }
                                else
                                {
                                    // Non-board rows need all four cells filled. A row missing any
                                    // of them is passed over.
                                    if (searchRow["Width"] == null || searchRow["Hight"] == null || searchRow["Sil"] == null || searchRow["RngMtrSmall"] == null)
                                    {
                                        continue;
                                    }
                                    double width = (double)searchRow["Width"];
                                    double hight = (double)searchRow["Hight"];
                                    if (!Listhelper.CompareDoubles87(System.Math.Round(width, defs.DecimalPoints), System.Math.Round(hight, defs.DecimalPoints),
                                     //trs size are always in mm
                                     System.Math.Round(tr.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Width"), defs.DecimalPoints),
                                     System.Math.Round(tr.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hight"), defs.DecimalPoints)))
                                    {
                                        continue;
                                    }
                                    // Lengths add up in the RngMtrSmall column. With factor 1,
                                    // pieces of 3.2 and 2.8 give 6.
                                    double sil = (double)searchRow["RngMtrSmall"];
                                    sil += tr.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall");
                                    searchRow["RngMtrSmall"] = System.Math.Round(sil, defs.DecimalPoints);

                                    // Once parts with different names share a row, the row is
                                    // relabelled with the localized "Timber" text.
                                    if (searchRow["Part"].ToString() != tr.BtName)
                                        searchRow["Part"] = mStrMan.FindStringByKey("Timber");

                                    flexType.mIDs.Add(tr.TreeID);
                                    isNew = false;
                                    break;
                                }
                            }
                            catch
                            {
                                // When a cast in the block above throws, non-board parts are
                                // matched again here by part name and rounded size. This path also
                                // increments Pieces.
                                if (!isBoard)
                                {
                                    if (searchRow["Part"].ToString() != tr.BtName)
                                        continue;

                                    double w = (double)searchRow["Width"];
                                    double h = (double)searchRow["Hight"];
                                    if (!Listhelper.CompareDoubles87(System.Math.Round(w, defs.DecimalPoints), System.Math.Round(h, defs.DecimalPoints),
                                     System.Math.Round(tr.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Width"), defs.DecimalPoints),
                                     System.Math.Round(tr.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hight"), defs.DecimalPoints)))
                                        continue;

                                    double sil = (double)searchRow["RngMtrSmall"];
                                    sil += tr.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall");
                                    searchRow["RngMtrSmall"] = System.Math.Round(sil, defs.DecimalPoints);
                                    searchRow["Pieces"] = int.Parse(searchRow["Pieces"].ToString()) + 1;

                                    flexType.mIDs.Add(tr.TreeID);
                                    isNew = false;
                                    break;
                                }
                            }
                        }
                    }
                    //add new material to summary and set breaks (storey and build Section --> only filled once if build sec ist true)
                    if (isNew)
                    {
                        // No matching row was found, so a new row is added with its section,
                        // position, board flag and first tree ID.
                        Row flex = mC1FlexGrid.Rows.Add();
                        flex.UserData = new CommonList.TagObject(oldBSecMain, (int)tr.Pos, isBoard, tr.TreeID);
                        flex["Part"] = tr.BtName;
                        flex["Material"] = tr.Material;

                        flex["Pieces"] = 1;
                        if (isBoard)
                        {
                            flex["Length"] = System.Math.Round(tr.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Length"), defs.DecimalPoints);
                            flex["Area"] = System.Math.Round(tr.Qm * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Area"), defs.DecimalPoints);
                        }
                        flex["Width"] = System.Math.Round(tr.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Width"), defs.DecimalPoints);
                        flex["Hight"] = System.Math.Round(tr.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "Hight"), defs.DecimalPoints);

                        if (!isBoard)
                        { //isBoard will be column Area, will already be set 
                            flex["RngMtrSmall"] = System.Math.Round(tr.Length * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGrid, "RngMtrSmall"), defs.DecimalPoints);
                        }
                    }
                }
                // Editing is switched off and an empty row is added at the bottom of the grid.
                mC1FlexGrid.AllowEditing = false;
                mC1FlexGrid.Rows.Add();
                AutoSizeAllGridColumns(mC1FlexGrid, true);

                // The board table always replaces mAllBoards. An empty run clears the older
                // totals.
                mAllBoards = tableBoards;

                return true;
            }
            catch (Exception exc)
            {
                mC1FlexGrid.AllowEditing = false;
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Adds a component's board area to the totals table, keyed by material and height. A
        /// matching row gets the Qm added to Extra; otherwise a new row is appended. Example: two
        /// rows with the same material and height 0.0125, with Qm 3 and 2, give one row with Extra
        /// 5.
        /// </summary>
        private bool FillBoardSumTable(Timbers.DoublesDataTable boardsTable, Timbers.TimberRow timberRow)
        {
            try
            {
                if (boardsTable == null || timberRow == null) return false;

                // The new row is created first but added to the table only when no match exists.
                Timbers.DoublesRow newRow = boardsTable.NewDoublesRow();
                newRow.Name = timberRow.Material;
                newRow.VAL = timberRow.Height;
                newRow.Extra = timberRow.Qm;

                bool toAdd = false;

                foreach (Timbers.DoublesRow checkRow in boardsTable)
                {
                    // Heights closer than 0.0001 count as equal, so floating-point noise does not
                    // split one thickness into two rows.
                    if (checkRow.Name == timberRow.Material && System.Math.Abs(checkRow.VAL - timberRow.Height) < 0.0001) //Baustahlmatten have to be different
                    {
                        checkRow.Extra += timberRow.Qm;
                        toAdd = true;
                        break;
                    }
                }

                if (!toAdd)
                {
                    boardsTable.AddDoublesRow(newRow);
                }
                return true;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// The grid-row version of the same merge, used by AfterEdit. Material, Hight and Area are
        /// read from grid cells, and parse failures are logged and return false.
        /// </summary>
        private bool FillBoardSumTable(Timbers.DoublesDataTable boardsTable, Row timberRow)
        {
            try
            {
                if (boardsTable == null || timberRow == null) return false;

                Timbers.DoublesRow newRow = boardsTable.NewDoublesRow();
                newRow.Name = timberRow["Material"].ToString();
                // The Hight cell is scaled by 0.01 before it is stored as VAL. Hight 1.8 gives
                // 0.018.
                newRow.VAL = double.Parse(timberRow["Hight"].ToString()) * 0.01;
                double area = double.Parse(timberRow["Area"].ToString());
                newRow.Extra = area;

                bool toAdd = false;

                foreach (Timbers.DoublesRow checkRow in boardsTable)
                {
                    // Uses the same material and 0.0001 tolerance rule as the table version.
                    if (checkRow.Name == newRow.Name && Math.Abs(checkRow.VAL - newRow.VAL) < 0.0001) //Baustahlmatten have to be different
                    {
                        checkRow.Extra += area;
                        toAdd = true;
                        break;
                    }
                }

                if (!toAdd)
                {
                    boardsTable.AddDoublesRow(newRow);
                }
                return true;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Writes mAllBoards into the board grid, one row per material and thickness. Thickness and
        /// area are converted by the column unit factors and then rounded. Missing totals or
        /// project defaults leave the grid with its default row.
        /// </summary>
        private bool FillBoardSumGrid()
        {
            try
            {
                if (mAllBoards == null || mAllBoards.Rows.Count < 1)
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGridBoardsSum);
                }
                if (mProject == null || mProject.ProjDefaults == null) return DeaktivateGridWithDefaultRow(mC1FlexGridBoardsSum);
                CommonList.ListDefaults defs = mProject.ProjDefaults;
                mC1FlexGridBoardsSum.AllowEditing = true;
                if (!FormatGridByListType(defs, mC1FlexGridBoardsSum))
                    return DeaktivateGridWithDefaultRow(mC1FlexGridBoardsSum);
                if (!CreateMeasureUnitForEachColumn(mC1FlexGridBoardsSum) || !CreateMeasureRowTextsFromGridColumnUnits(mC1FlexGridBoardsSum, mC1FlexGridBoardsSum.Rows[mC1FlexGridBoardsSum.Rows.Fixed - 1]))
                {
                    return DeaktivateGridWithDefaultRow(mC1FlexGridBoardsSum);
                }
                // Each row is handled separately, so one bad row does not stop the rest.
                foreach (Timbers.DoublesRow r in mAllBoards)
                {
                    try
                    {
                        Row newRow = mC1FlexGridBoardsSum.Rows.Add();
                        newRow["Material"] = r.Name;
                        // VAL is converted by the Thickness column factor and Extra by the Area
                        // column factor.
                        newRow["Thickness"] = System.Math.Round(r.VAL * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridBoardsSum, "Thickness"), defs.DecimalPoints);
                        newRow["Area"] = System.Math.Round(r.Extra * ListGridManager.GetUnitDoubleFactorFromGridColumn(mC1FlexGridBoardsSum, "Area"), defs.DecimalPoints);

                        // When reading TreeID throws, the row already added stays in the grid, but
                        // without UserData.
                        newRow.UserData = new BeaverLists.CommonList.TagObject(-1, -1, r.TreeID);
                    }
                    //there may be elements without reference, which are filled to the boardssum, so we do not need to create a new row
                    catch (Exception)
                    {

                    }
                }

                mC1FlexGridBoardsSum.AllowEditing = false;
                AutoSizeAllGridColumns(mC1FlexGridBoardsSum, true);
                return true;
            }
            catch (Exception exc)
            {
                DeaktivateGridWithDefaultRow(mC1FlexGridBoardsSum);
                mC1FlexGridBoardsSum.AllowEditing = false;
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Fills the outer or inner wall grid from mWalls with one row per building section. The
        /// first wall in a section fills the section's row, and later walls add their values to it.
        /// A spacer row and an unrounded total row follow.
        /// </summary>
        private bool FillWallGrids(CommonList.eWallTyp typ)
        {
            C1.Win.C1FlexGrid.C1FlexGrid curGrid = null;
            try
            {
                if (!AreMembersInit()) return false;
                // A missing walls table returns false without touching the grid.
                if (mWalls == null) return false;
                bool isOuter = true;

                switch (typ)
                {
                    case CommonList.eWallTyp.inner:
                        curGrid = mC1FlexGridInnerWalls;
                        isOuter = false;
                        break;
                    case CommonList.eWallTyp.outer:
                        curGrid = mC1FlexGridOuterWalls;
                        isOuter = true;
                        break;
                    default:
                        return false;
                }

                CommonList.ListDefaults defs = mProject.ProjDefaults;

                // The first pass only counts walls for this direction. With none, the grid gets
                // its default row.
                int count = 0;
                foreach (Timbers.ApetureRow wr in mWalls.Rows)
                {
                    if (isOuter)
                    {
                        if (wr.Outside == true) count++;
                    }
                    else
                    {
                        if (wr.Outside == false) count++;
                    }
                }

                if (count <= 0)
                {
                    return DeaktivateGridWithDefaultRow(curGrid);
                }

                curGrid.AllowEditing = true;
                //in case of allowEditing hardcodet set to false
                if (!FormatGridByListType(defs, curGrid)) return DeaktivateGridWithDefaultRow(curGrid);
                if (!CreateMeasureUnitForEachColumn(curGrid) || !CreateMeasureRowTextsFromGridColumnUnits(curGrid, curGrid.Rows[curGrid.Rows.Fixed - 1]))
                {
                    return DeaktivateGridWithDefaultRow(curGrid);
                }

                int oldStoreyMain = -1; int oldBSecMain = -1;

                int cntPieces = 0;
                foreach (Timbers.ApetureRow wr in mWalls.Rows)
                {
                    Row flexRow = null;
                    // Walls for the other direction are skipped here; they fill the other grid on
                    // its own call.
                    if (wr.Outside == isOuter)
                    {
                        if (oldStoreyMain != wr.StryID)
                        {
                            AddHeaderRowToFlexGrid(curGrid, wr.Storey, CommonList.eCreateTypes.storey);
                            if (flexRow == null)
                            {
                                // The building-section header row returned with true doubles as
                                // that section's data row.
                                flexRow = AddHeaderRowToFlexGrid(curGrid, wr.BuildSec, CommonList.eCreateTypes.buildSec, true);
                            }
                            oldStoreyMain = wr.StryID;
                            oldBSecMain = wr.BSecID;
                            cntPieces = 0;
                        }
                        if (oldBSecMain != wr.BSecID)
                        {
                            if (flexRow == null)
                            {
                                flexRow = AddHeaderRowToFlexGrid(curGrid, wr.BuildSec, CommonList.eCreateTypes.buildSec, true);
                            }
                            oldBSecMain = wr.BSecID;
                            cntPieces = 0;
                        }
                        // cntPieces is reset to 0 at each new storey or section, so the first wall
                        // of a section fills the row and later walls take the else branch.
                        if (cntPieces < 1)
                        {
                            if (flexRow == null) flexRow = curGrid.Rows.Add();
                            //wenn diese zelle nicht existiert können bestimmte historische Wände nicht geöffnet werden
                            flexRow["Pieces"] = ++cntPieces;
                            // The TagObject marks the section ID in miVal, which the else branch
                            // uses to find the row, and starts the ID list with this wall.
                            flexRow.UserData = new CommonList.TagObject(wr.BSecID, cntPieces, wr.TreeID); //mark row within buildSec

                            flexRow["Area"] = System.Math.Round(wr.AreaWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "Area"), defs.DecimalPoints);
                            flexRow["InsulAreaShort"] = System.Math.Round(wr.InsSqmWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "InsulAreaShort"), defs.DecimalPoints);
                            flexRow["InsulVolShort"] = System.Math.Round(wr.InsVolWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "InsulVolShort"), defs.DecimalPoints);
                            flexRow["WinAreaShort"] = System.Math.Round(wr.WinArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "WinAreaShort"), defs.DecimalPoints);
                            flexRow["WinFlashShort"] = System.Math.Round(wr.WinFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "WinFlashShort"), defs.DecimalPoints);
                            flexRow["DoorAreaShort"] = System.Math.Round(wr.DoorArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "DoorAreaShort"), defs.DecimalPoints);
                            flexRow["FreeAreaShort"] = System.Math.Round(wr.FreeOpenArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "FreeAreaShort"), defs.DecimalPoints);
                            flexRow["DoorFlashShort"] = System.Math.Round(wr.DoorFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "DoorFlashShort"), defs.DecimalPoints);

                        }
                        else
                        {
                            //cnt pieces des Wandtyps noch um eins erhöhen
                            for (int i = curGrid.Rows.Fixed + 1; i < curGrid.Rows.Count; i++)
                            {
                                // Looks for the row tagged with the current section and adds this
                                // wall to it.
                                Row searchRow = curGrid.Rows[i];
                                if (searchRow.UserData != null)
                                {
                                    try
                                    {
                                        CommonList.TagObject flexType = searchRow.UserData as CommonList.TagObject;
                                        if (flexType == null)
                                            continue;

                                        // Example: walls with Area 12.5 and 8.25 in the same
                                        // section give one row with Pieces 2 and Area 20.75.
                                        if (flexType.miVal != oldBSecMain) continue;
                                        int tmp = (int)searchRow["Pieces"];
                                        searchRow["Pieces"] = tmp + 1;

                                        (searchRow.UserData as CommonList.TagObject).mIDs.Add(wr.TreeID);
                                        // Adds the wall's measures to the row's existing values.
                                        EditGridRowWalls(curGrid, searchRow, wr, defs.DecimalPoints);

                                        break;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                // Editing and sorting are switched off once the section rows are built.
                curGrid.AllowEditing = false;
                curGrid.AllowSorting = AllowSortingEnum.None;
                AutoSizeAllGridColumns(curGrid, true);

                //create sum of all walls
                double area = 0, insArea = 0, insVol = 0, winArea = 0, winFlash = 0, doorArea = 0, openArea = 0, doorFlash = 0;
                int pieces = 0;
                // Every row tagged with a TagObject after the first non-fixed row counts towards
                // the totals. A cell that cannot be parsed throws to the outer catch.
                for (int i = curGrid.Rows.Fixed + 1; i < curGrid.Rows.Count; i++)
                {
                    Row row = curGrid.Rows[i];
                    if (row.UserData != null && row.UserData is CommonList.TagObject)
                    {
                        pieces += int.Parse(row["Pieces"].ToString());
                        area += double.Parse(row["Area"].ToString());
                        insArea += double.Parse(row["InsulAreaShort"].ToString());
                        insVol += double.Parse(row["InsulVolShort"].ToString());
                        winArea += double.Parse(row["WinAreaShort"].ToString());
                        winFlash += double.Parse(row["WinFlashShort"].ToString());
                        doorArea += double.Parse(row["DoorAreaShort"].ToString());
                        doorFlash += double.Parse(row["DoorFlashShort"].ToString());
                        openArea += double.Parse(row["FreeAreaShort"].ToString());
                    }
                }
                // An empty spacer row goes before the wheat-coloured total row.
                curGrid.Rows.Add();
                Row total = curGrid.Rows.Add();
                total[0] = mProject.StringMan.FindStringByKey("Total") + ":";
                total["Pieces"] = pieces;
                total["Area"] = area;
                total["InsulAreaShort"] = insArea;
                total["InsulVolShort"] = insVol;
                total["WinAreaShort"] = winArea;
                total["WinFlashShort"] = winFlash;
                total["DoorAreaShort"] = doorArea;
                total["DoorFlashShort"] = doorFlash;
                total["FreeAreaShort"] = openArea;
                total.StyleNew.BackColor = Color.Wheat;
                total.AllowEditing = false;

                return true;
            }
            catch (Exception exc)
            {
                if (curGrid != null)
                {
                    DeaktivateGridWithDefaultRow(curGrid);
                    curGrid.AllowEditing = false;
                }
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// Fills the outer or inner window/door grid. Elements are merged per building section
        /// through CompareAndEditGridRow. Below a total row, the grid then collects one line per
        /// distinct size and type across all sections. Any value of typ other than inner selects
        /// the outer grid.
        /// </summary>
        private bool FillElemsGrid(CommonList.eWallTyp typ)
        {
            C1.Win.C1FlexGrid.C1FlexGrid curGrid = null;
            try
            {
                if (!AreMembersInit()) return false;
                CommonList.ListDefaults defs = mProject.ProjDefaults;
                bool isOuter = true;

                switch (typ)
                {
                    case CommonList.eWallTyp.inner:
                        curGrid = mC1FlexGridWinDoorsIn;
                        isOuter = false;
                        break;
                    default:
                        curGrid = mC1FlexGridWinDoorsOut;
                        isOuter = true;
                        break;
                }

                //test if table is empty
                if (mAllWinsAndDoors == null || mAllWinsAndDoors.Rows.Count < 1)
                {
                    // With no element table, or none for this direction, the grid gets its default
                    // row.
                    return DeaktivateGridWithDefaultRow(curGrid);
                }
                int count = 0;
                foreach (Timbers.WinDoorElemRow wr in mAllWinsAndDoors)
                {
                    if (isOuter == true)
                    {
                        if (wr.OutSide == true) count++;
                    }
                    else
                    {
                        if (wr.OutSide == false) count++;
                    }
                }
                if (count < 1)
                {
                    return DeaktivateGridWithDefaultRow(curGrid);
                }
                curGrid.AllowEditing = true;
                if (!FormatGridByListType(defs, curGrid)) return DeaktivateGridWithDefaultRow(curGrid);
                if (!CreateMeasureUnitForEachColumn(curGrid) || !CreateMeasureRowTextsFromGridColumnUnits(curGrid, curGrid.Rows[curGrid.Rows.Fixed - 1]))
                {
                    return DeaktivateGridWithDefaultRow(curGrid);
                }

                int oldStoreyMain = -1; int oldBSecMain = -1;
                // Same storey and section grouping as FillWallGrids: the section header row serves
                // as the first element's data row.
                foreach (Timbers.WinDoorElemRow wr in mAllWinsAndDoors)
                {
                    Row flexRow = null;
                    if (wr.OutSide == isOuter)
                    {
                        if (oldStoreyMain != wr.StryID)
                        {
                            AddHeaderRowToFlexGrid(curGrid, wr.Storey, CommonList.eCreateTypes.storey);
                            if (flexRow == null)
                            {
                                flexRow = AddHeaderRowToFlexGrid(curGrid, wr.BuildSec, CommonList.eCreateTypes.buildSec, true);
                            }
                            oldStoreyMain = wr.StryID;
                            oldBSecMain = wr.BSecID;
                        }
                        if (oldBSecMain != wr.BSecID)
                        {
                            if (flexRow == null)
                            {
                                flexRow = AddHeaderRowToFlexGrid(curGrid, wr.BuildSec, CommonList.eCreateTypes.buildSec, true);
                            }
                            oldBSecMain = wr.BSecID;
                        }

                        bool isNew = true;
                        Row searchRow = null;
                        for (int i = curGrid.Rows.Fixed + 1; i < curGrid.Rows.Count; i++)
                        {
                            searchRow = curGrid.Rows[i];
                            if (searchRow.UserData != null)
                            {
                                CommonList.TagObject flexType = searchRow.UserData as CommonList.TagObject;
                                // Only rows of the current building section are compared.
                                if (flexType != null && flexType.miVal == oldBSecMain)
                                {
                                    // CompareAndEditGridRow returns false when it has merged the
                                    // element into the row; true means try the next row.
                                    isNew = CompareAndEditGridRow(curGrid, searchRow, wr);
                                    if (!isNew)
                                    {
                                        flexType.mIDs.Add(wr.TreeID);
                                        break;
                                    }
                                }
                            }
                        }
                        //add new material to summary and set breaks (storey and build Section)
                        if (isNew)
                        {
                            // An unmatched element gets a new row, or uses the section header row
                            // when one was just created.
                            if (flexRow == null) flexRow = curGrid.Rows.Add();

                            if (flexRow != null)
                            {
                                flexRow.UserData = new CommonList.TagObject(wr.BSecID, -1, wr.TreeID);
                                flexRow["Description"] = wr.Name;
                                flexRow["Pieces"] = 1;
                                flexRow["Hight"] = System.Math.Round(wr.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "Hight"), defs.DecimalPoints);
                                flexRow["Width"] = System.Math.Round(wr.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "Width"), defs.DecimalPoints);
                                flexRow["Sil"] = System.Math.Round(wr.Sil * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "Sil"), defs.DecimalPoints);
                                flexRow["Typ"] = wr.Typ;

                                // The picture is set only when the element has a Bitmap and the
                                // grid has a Picture column.
                                if (!wr.IsPictureNull() && curGrid.Cols["Picture"] != null && wr.Picture != null && wr.Picture is System.Drawing.Bitmap)
                                {
                                    System.Drawing.Bitmap orgImage = (System.Drawing.Bitmap)wr.Picture;
                                    curGrid.SetCellImage(flexRow.Index, curGrid.Cols["Picture"].Index, orgImage);
                                }
                            }
                        }
                    }
                }
                curGrid.AllowEditing = false;

                AutoSizeAllGridColumns(curGrid, true);

                //we create a summary in each wall type case
                curGrid.Rows.Add(); // leave one free line bewteen last element and area/time summary
                //create values for total
                Row total = curGrid.Rows.Add();
                total[0] = mProject.StringMan.FindStringByKey("Total") + ":";
                total.StyleNew.BackColor = Color.Wheat;
                total.AllowEditing = false;

                // Rows below the total are added by this loop, so the scan stops at the total
                // row's index.
                int trailRowIndex = total.Index;
                for (int cntRow = curGrid.Rows.Fixed + 1; cntRow < trailRowIndex; cntRow++)
                {
                    Row r = curGrid.Rows[cntRow];
                    if (r.UserData == null) continue;
                    if (!(r.UserData is CommonList.TagObject)) continue;

                    // While nothing has been added after the total row, the first row after the
                    // fixed rows is copied into the total row itself.
                    if (curGrid.Rows.Count - 1 == trailRowIndex && cntRow == curGrid.Rows.Fixed + 1)//copy all columns from first line to last, if there is only one summary line
                    {
                        total["Description"] = r["Description"];
                        total["Pieces"] = r["Pieces"];
                        total["Hight"] = r["Hight"];
                        total["Width"] = r["Width"];
                        total["Sil"] = r["Sil"];
                        total["Typ"] = r["Typ"];
                    }
                    else
                    {
                        //else create a new line and add together all pieces, sil of each each width and hight before
                        bool exists = false;
                        // A row that cannot be parsed, such as a total row left without values,
                        // throws in the try below and is skipped.
                        double nTotalWidth = double.Parse(r["Sil"].ToString());
                        int nTotalPieces = int.Parse(r["Pieces"].ToString());
                        // Example: a row with Pieces 2 and Sil 1.8 matches a collected row with
                        // Pieces 3 and Sil 2.7, since both are 0.9 per piece. The collected row
                        // becomes Pieces 5 and Sil 4.5.
                        for (int cntCompGrid = trailRowIndex; cntCompGrid < curGrid.Rows.Count; cntCompGrid++)
                        {
                            try
                            {
                                Row searchRow = curGrid.Rows[cntCompGrid];
                                int pieces = int.Parse(searchRow["Pieces"].ToString());
                                //if hightr and width are equal
                                if (System.Math.Abs(double.Parse(r["Hight"].ToString()) - double.Parse(searchRow["Hight"].ToString())) < 0.001 &&
                                    System.Math.Abs(double.Parse(r["Width"].ToString()) - double.Parse(searchRow["Width"].ToString())) < 0.001 &&
                                    System.Math.Abs((double.Parse(r["Sil"].ToString()) / nTotalPieces) - (double.Parse(searchRow["Sil"].ToString()) / pieces)) < 0.001 &&
                                    r["Typ"].ToString() == searchRow["Typ"].ToString())
                                {
                                    //if they are equal edit the piecse and sil attribute
                                    searchRow["Pieces"] = nTotalPieces + pieces;
                                    searchRow["Sil"] = nTotalWidth + (double.Parse(searchRow["Sil"].ToString()));
                                    exists = true;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        }
                        //if they are not equal add a new row and save refernces there
                        if (!exists)
                        {
                            // An unmatched size and type becomes a new wheat-coloured, read-only
                            // line below the total.
                            Row newRow = curGrid.Rows.Add();
                            newRow["Description"] = r["Description"];
                            newRow["Pieces"] = r["Pieces"];
                            newRow["Hight"] = r["Hight"];
                            newRow["Width"] = r["Width"];
                            newRow["Sil"] = r["Sil"];
                            newRow["Typ"] = r["Typ"];
                            newRow.StyleNew.BackColor = Color.Wheat;
                            newRow.AllowEditing = false;
                        }
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                if (curGrid != null)
                {
                    DeaktivateGridWithDefaultRow(curGrid);
                    curGrid.AllowEditing = false;
                }
                CommonList.ListError.AddErrorToList(exc);
                return false;
            }
        }
        /// <summary>
        /// True only when the project and its string manager exist, which the fills need for unit
        /// texts and the "Total" label.
        /// </summary>
        private bool AreMembersInit()
        {
            if ((mProject == null) || (mProject.StringMan == null)) return false;
            return true;
        }
        /// <summary>
        /// Adds one wall's measures to an existing wall row. Each measure is converted by its
        /// column factor, added to the current cell value and rounded to digits. The (double) casts
        /// need doubles in the cells, as the fills store them. Example: Area 12.5 plus AreaWall
        /// 8.25 with factor 1 gives 20.75.
        /// </summary>
        private bool EditGridRowWalls(C1FlexGrid rowParent, Row flex, Timbers.ApetureRow apRow, int digits)
        {
            try
            {
                C1.Win.C1FlexGrid.C1FlexGrid curGrid = rowParent;
                if (curGrid == null || flex == null)
                {
                    return false;
                }
                double prevArea = (double)flex["Area"];
                double prevInsArea = (double)flex["InsulAreaShort"];
                double prevInsVol = (double)flex["InsulVolShort"];
                double prevWinArea = (double)flex["WinAreaShort"];
                double prevWinFlash = (double)flex["WinFlashShort"];
                double prevDoorArea = (double)flex["DoorAreaShort"];
                double prevFreeArea = (double)flex["FreeAreaShort"];
                double prevDoorFlash = (double)flex["DoorFlashShort"];

                flex["Area"] = System.Math.Round(prevArea + apRow.AreaWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "Area"), digits);
                flex["InsulAreaShort"] = System.Math.Round(prevInsArea + apRow.InsSqmWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "InsulAreaShort"), digits);
                flex["InsulVolShort"] = System.Math.Round(prevInsVol + apRow.InsVolWall * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "InsulVolShort"), digits);
                flex["WinAreaShort"] = System.Math.Round(prevWinArea + apRow.WinArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "WinAreaShort"), digits);
                flex["WinFlashShort"] = System.Math.Round(prevWinFlash + apRow.WinFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "WinFlashShort"), digits);
                flex["DoorAreaShort"] = System.Math.Round(prevDoorArea + apRow.DoorArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "DoorAreaShort"), digits);
                flex["FreeAreaShort"] = System.Math.Round(prevFreeArea + apRow.FreeOpenArea * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "FreeAreaShort"), digits);
                flex["DoorFlashShort"] = System.Math.Round(prevDoorFlash + apRow.DoorFlash * ListGridManager.GetUnitDoubleFactorFromGridColumn(curGrid, "DoorFlashShort"), digits);
                return true;
            }
            catch (Exception exc)
            {
                // Returns the negation of what ListError.AddErrorToList returns.
                return !CommonList.ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Tries to merge a window or door element into a grid row. It returns false when merged
        /// and true when the row does not match. Name, height, width, per-piece Sil and Typ must
        /// all match, and attached polygon pictures are compared as well.
        /// </summary>
        private bool CompareAndEditGridRow(C1FlexGrid parentGrid, Row flex, Timbers.WinDoorElemRow wdR)
        {
            try
            {
                if (parentGrid == null || flex == null)
                {
                    return false;
                }
                // A different description is not a match.
                if (flex["Description"].ToString() != wdR.Name) return true;

                double hight = (double)flex["Hight"];
                double width = (double)flex["Width"];
                int pec = (int)flex["Pieces"];
                // Sil is stored as a sum over all pieces, so it is divided by the piece count
                // before comparing. A missing Picture column throws and goes to the catch.
                double sil = (double)flex["Sil"] / pec;
                Image orgImg = parentGrid.GetCellImage(flex.Index, parentGrid.Cols["Picture"].Index);
                string desc = flex["Typ"].ToString();


                // Sizes are compared in grid units with a tolerance of 0.001.
                if (System.Math.Abs(hight - wdR.Height * ListGridManager.GetUnitDoubleFactorFromGridColumn(parentGrid, "Hight")) < 0.001 &&
                    System.Math.Abs(width - wdR.Width * ListGridManager.GetUnitDoubleFactorFromGridColumn(parentGrid, "Width")) < 0.001 &&
                    System.Math.Abs(sil - wdR.Sil * ListGridManager.GetUnitDoubleFactorFromGridColumn(parentGrid, "Sil")) < 0.001 &&
                    desc == wdR.Typ)
                {
                    // The polygons are compared only when both images carry a Tag.
                    if (!wdR.IsPictureNull() && orgImg.Tag != null && (wdR.Picture as Image).Tag != null)
                    {
                        List<List<object>> dbObj = orgImg.Tag as List<List<object>>;
                        List<List<object>> shamObj = (wdR.Picture as Image).Tag as List<List<object>>;

                        if (dbObj.Count != shamObj.Count)
                        {
                            return true;
                        }
                        else
                        {
                            PolygonW poly1 = dbObj[0][0] as PolygonW;
                            PolygonW poly2 = shamObj[0][0] as PolygonW;
                            // diff starts true. It turns false when any vertex of two polygons
                            // with the same Flag differs, and then the element is not merged.
                            bool diff = true;
                            if (poly1.Flag == poly2.Flag)
                            {
                                for (int i = 0; i < poly1.Count; i++)
                                {
                                    if (poly1.Item(i).X != poly2.Item(i).X || poly1.Item(i).Y != poly2.Item(i).Y || poly1.Item(i).Z != poly2.Item(i).Z)
                                    {
                                        diff = false;
                                    }
                                }
                            }
                            if (!diff) return true;
                        }
                    }
                    // Example: a row with Pieces 2 and Sil 1.8 (0.9 per piece) and a matching
                    // element with Sil 0.9 and factor 1 become Pieces 3 and Sil 2.7.
                    flex["Pieces"] = pec + 1;
                    flex["Sil"] = (double)flex["Sil"] + (wdR.Sil * ListGridManager.GetUnitDoubleFactorFromGridColumn(parentGrid, "Sil"));
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                // The same negated logging result as EditGridRowWalls.
                return !CommonList.ListError.AddErrorToList(exc);
            }
        }
        // get new defaultsObj when we are not in edit mode
        private void InitMassDefaultObj()
        {
            try
            {
                // Creates the defaults only when missing. CreatePreview always replaces them.
                if (mDefaultsObj == null)
                {
                    mDefaultsObj = new CommonList.MassesListPrintingDefaultsHrbObject(mListType, mProject.ProjDefaults.XmlMan);
                }
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
            }
        }
        /// <summary>
        /// Steps the print cursor through summary, boards, outer walls, inner walls, outer
        /// openings, inner openings and components, then nothing. The new value is stored in
        /// mCurrentRenderGrid and also returned.
        /// </summary>
        private eRenderGrid MoveToNextGrid(ListRender.eRenderGrid current)
        {
            try
            {
                eRenderGrid ret = current;
                switch (current)
                {
                    case ListRender.eRenderGrid.summary:
                        ret = mCurrentRenderGrid = eRenderGrid.boards;
                        break;
                    case ListRender.eRenderGrid.boards:
                        ret = mCurrentRenderGrid = eRenderGrid.wallsOut;
                        break;
                    case ListRender.eRenderGrid.wallsOut:
                        ret = mCurrentRenderGrid = eRenderGrid.wallsIn;
                        break;
                    case ListRender.eRenderGrid.wallsIn:
                        ret = mCurrentRenderGrid = eRenderGrid.winsDoorsOut;
                        break;
                    case ListRender.eRenderGrid.winsDoorsOut:
                        ret = mCurrentRenderGrid = eRenderGrid.winsDoorsIn;
                        break;
                    case ListRender.eRenderGrid.winsDoorsIn:
                        ret = mCurrentRenderGrid = eRenderGrid.comps;
                        break;
                    // Anything after components, or an unknown value, ends the sequence.
                    default:
                        ret = mCurrentRenderGrid = eRenderGrid.nothing;
                        break;
                }
                return ret;
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
                return ListRender.eRenderGrid.nothing;
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Brings a floater to the front and shows it, first pulling it back into view when its
        /// top-left corner lies outside the form's client area.
        /// </summary>
        private void ShowFloater(FloatControl.Floater floater)
        {
            if (floater == null) return;
            try
            {
                int floaterMinMargin = 36;//refers to the minimum height/width of a floater
                // Only coordinates beyond the client width or height are moved; a negative
                // coordinate is left as is.
                if (!this.ClientRectangle.Contains(floater.Location))
                {
                    int locX = floater.Location.X;
                    int locY = floater.Location.Y;

                    // Example: with a 800 × 600 client area, a floater at (950, 100) moves to
                    // (764, 100), so 36 pixels of it stay visible.
                    if (locX > this.ClientRectangle.Width) locX = this.ClientRectangle.Width - floaterMinMargin;
                    if (locY > this.ClientRectangle.Height) locY = this.ClientRectangle.Height - floaterMinMargin;

                    floater.Location = new Point(locX, locY);
                }
                floater.BringToFront();
                floater.Show();
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
            }
        }
        #endregion

        /// <summary>
        /// Runs on every close, including after btnClose_Click has set OK.
        /// </summary>
        private void ChildMasseHRB_Closed(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the floater chosen by the clicked item's Index in the Tables menu. Indices outside
        /// 0 to 6 do nothing, and a sender that is not a MenuItem throws into the catch.
        /// </summary>
        private void menuItemAnyTable_Click(object sender, EventArgs e)
        {
            if (sender == null) return;
            try
            {
                switch ((sender as MenuItem).Index)
                {
                    case 0: this.ShowFloater(floaterSummary); break;
                    case 1: this.ShowFloater(floaterBoards); break;
                    case 2: this.ShowFloater(floaterOutWalls); break;
                    case 3: this.ShowFloater(floaterInWalls); break;
                    case 4: this.ShowFloater(floaterOutAperts); break;
                    case 5: this.ShowFloater(floaterInAperts); break;
                    case 6: this.ShowFloater(floaterComps); break;
                }
            }
            catch (Exception exc)
            {
                CommonList.ListError.AddErrorToList(exc);
            }
        }
        #region Events

        /// <summary>
        /// Tiles the floaters in a grid of half the panel width by a quarter of its height. Rows,
        /// top to bottom: summary and boards; outer and inner walls; outer and inner openings;
        /// components across the full width. A 1000 × 800 panel gives 500 × 200 tiles, with
        /// components at y 600 and 1000 wide.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            // Integer division drops the remainder, so a 1001-pixel panel leaves one pixel column
            // unused.
            int w = panelBackGround.Size.Width / 2;
            int h = panelBackGround.Size.Height / 4;
            Size sise = new Size(w, h);
            floaterSummary.Location = new Point(0, 0);
            floaterSummary.Size = sise;

            floaterBoards.Location = new Point(floaterSummary.Location.X + floaterSummary.Size.Width, 0);
            floaterBoards.Size = sise;

            floaterOutWalls.Location = new Point(0, floaterSummary.Location.Y + floaterSummary.Size.Height);
            floaterOutWalls.Size = sise;

            floaterOutAperts.Location = new Point(0, floaterOutWalls.Location.Y + floaterOutWalls.Size.Height);
            floaterOutAperts.Size = sise;

            // Inner walls sit to the right of outer walls and below boards, at (500, 200) in the
            // example.
            floaterInWalls.Location = new Point(floaterOutWalls.Location.X + floaterOutWalls.Size.Width, floaterBoards.Location.Y + floaterBoards.Size.Height);
            floaterInWalls.Size = sise;

            floaterInAperts.Location = new Point(floaterOutAperts.Location.X + floaterOutAperts.Size.Width, floaterInWalls.Location.Y + floaterInWalls.Size.Height);
            floaterInAperts.Size = sise;

            // Components are placed below inner openings, which puts them on the fourth row.
            floaterComps.Location = new Point(0, floaterInAperts.Location.Y + floaterInAperts.Size.Height);
            floaterComps.Size = new Size(panelBackGround.Size.Width, h);
        }

        #endregion

        /// <summary>
        /// OK button of the text dialog built in mC1FlexGrid_DoubleClick. Setting DialogResult on a
        /// modal form closes it with that result.
        /// </summary>
        private void btn_click(object sender, EventArgs e)
        {
            (((DevComponents.DotNetBar.ButtonX)sender).Parent as Form).DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens a multi-line text dialog for free-text rows of the components grid and writes the
        /// text entered across the row. Rows with real data leave early on locked columns, on
        /// list-type specific cells and on the Remark column.
        /// </summary>
        private void mC1FlexGrid_DoubleClick(object sender, EventArgs e)
        {
            // Nothing happens when column 2 of the selected row is empty.
            if (mC1FlexGrid[mC1FlexGrid.RowSel, 2] != null)
            {
                CellRange theRow = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, 1, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);

                //check dblClick on freeEdit row -> freeEdit seperate --> handling must be done in child class, wo will be first action which is made when freeEditing
                if (theRow.Data.ToString() != " ")
                {
                    if (!mC1FlexGrid.Cols[mC1FlexGrid.ColSel].AllowEditing) return;

                    if (mListType == eListTypes.timbers && mC1FlexGrid[mC1FlexGrid.RowSel, "PosNum"] != null)
                    {
                        return;
                    }
                    if (mListType == eListTypes.threeDArea && mC1FlexGrid[mC1FlexGrid.RowSel, "Num"] != null)
                    {
                        return;
                    }
                    if (mListType == eListTypes.steels && mC1FlexGrid[mC1FlexGrid.RowSel, "Remark"] != null)
                    {
                        return;
                    }
                    if ("Remark" == mC1FlexGrid.Cols[mC1FlexGrid.ColSel].Name)
                    {
                        return;
                    }
                }
                // The dialog only opens when column 2 is editable, holds a single space or longer
                // text, and column 3 holds the same text, as in rows whose whole range was filled
                // by one Data assignment.
                int index = 2;//don't change value!!
                if (mC1FlexGrid.Cols[index].AllowEditing)
                {
                    if (mC1FlexGrid[mC1FlexGrid.RowSel, index].ToString() == " " || mC1FlexGrid[mC1FlexGrid.RowSel, index].ToString().Length > 1)
                    {
                        //es gibt eine nächste Spalte
                        if (mC1FlexGrid[mC1FlexGrid.RowSel, index + 1] != null)
                        {
                            if (mC1FlexGrid[mC1FlexGrid.RowSel, index].ToString() == mC1FlexGrid[mC1FlexGrid.RowSel, index + 1].ToString())
                            {
                                // Word wrap is switched on for the grid's normal style so
                                // multi-line text shows. It stays on afterwards.
                                mC1FlexGrid.Styles.Normal.WordWrap = true;

                                this.TopMost = false;
                                Form myText = new Form();
                                ButtonX btnOK = new ButtonX();
                                btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                                btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
                                btnOK.Location = new System.Drawing.Point(325, 156);
                                btnOK.Name = "btnOK";
                                btnOK.Size = new System.Drawing.Size(109, 22);
                                btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
                                btnOK.TabIndex = 2;
                                btnOK.Text = "OK";
                                btnOK.Click += new EventHandler(this.btn_click);
                                btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

                                TextBoxX tbx = new TextBoxX();
                                tbx.Text = mC1FlexGrid[mC1FlexGrid.RowSel, 2].ToString(); //in this TextBox You can
                                tbx.Location = new Point(5, 20);
                                tbx.Border.Class = "TextBoxBorder";
                                tbx.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                                tbx.Location = new System.Drawing.Point(50, 17);
                                tbx.Multiline = true;
                                tbx.Name = "tbx";
                                tbx.Size = new System.Drawing.Size(385, 134);
                                tbx.TabIndex = 1;
                                tbx.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                                LabelX lbx = new DevComponents.DotNetBar.LabelX();
                                lbx.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                                lbx.Location = new Point(12, 14);
                                lbx.Name = "lb";
                                lbx.Size = new System.Drawing.Size(47, 22);
                                lbx.TabIndex = 0;
                                lbx.Text = "Text:";
                                myText.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                                myText.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                                myText.ClientSize = new System.Drawing.Size(447, 190);
                                myText.Controls.Add(btnOK);
                                myText.Controls.Add(tbx);
                                myText.Controls.Add(lbx);
                                myText.Name = "Text";
                                myText.Text = "Text";
                                myText.ResumeLayout(false);
                                myText.Controls.Add(btnOK);
                                myText.Controls.Add(lbx);
                                myText.Controls.Add(btnOK);
                                myText.DialogResult = System.Windows.Forms.DialogResult.No;
                                myText.ShowIcon = false;
                                myText.TopMost = true;
                                // Only OK, which btn_click sets, writes the text back. Any other
                                // close leaves the row unchanged.
                                if (myText.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    // Assigning to the range sets the same text in every cell from
                                    // column 1 to the last, which keeps columns 2 and 3 equal for
                                    // the next double-click.
                                    theRow.Data = tbx.Text;
                                    mC1FlexGrid.AutoSizeRow(mC1FlexGrid.RowSel);
                                }
                                this.TopMost = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared selection handler of all seven grids. It collects the tree IDs stored in the
        /// TagObjects of the selected rows and passes them to the parent's HiTim callback.
        /// </summary>
        private void mC1FlexGrid_SelChange(object sender, EventArgs e)
        {
            // A call from code with no grid as sender falls back to the components grid.
            C1FlexGrid grid = sender as C1FlexGrid ?? mC1FlexGrid;
            if (grid.RowSel < 1) return;
            try
            {
                // The first selected row is read without the fixed-row check applied to the rows
                // after it.
                CommonList.TagObject selRoot = grid.Rows[grid.Selection.r1].UserData as CommonList.TagObject;
                List<int> pickedObjIDs = new List<int>();
                if (selRoot != null)
                    foreach (int lDbID in selRoot.mIDs)
                        pickedObjIDs.Add(lDbID);

                // Example: rows 4 to 6 with IDs {11, 12}, none and {13} pass [11, 12, 13], in row
                // order.
                for (int rowCnt = grid.Selection.r1 + 1; rowCnt <= grid.Selection.r2; rowCnt++)
                {
                    if (rowCnt > grid.Rows.Fixed)
                    {
                        CommonList.TagObject rowRoot = grid.Rows[rowCnt].UserData as CommonList.TagObject;
                        if (rowRoot != null)
                            foreach (int lDbID in rowRoot.mIDs)
                                pickedObjIDs.Add(lDbID);
                    }
                }
                mParentListMdi.HiTim.Invoke(pickedObjIDs);
            }
            catch (Exception exc)
            {
                BeaverDll.Common.Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Delete removes the selected line only in edit mode, which the "stopEdit" tooltip marks.
        /// </summary>
        private void mC1FlexGrid_KeyDown(object sender, KeyEventArgs e)
        {
            //maybe "Delete" on a grid row that has another inner root user data
            if (e.KeyCode == Keys.Delete)
            {
                if (tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("stopEdit"))
                {
                    RemoveLine();
                }
            }
        }
    }
    #endregion
}
