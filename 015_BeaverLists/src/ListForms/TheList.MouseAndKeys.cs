/*
 * Handles mouse and keyboard input on the list grid. Double-clicking a row can open a modal
 * multiline text dialog whose text is written back to the row only when its OK button closes it
 * through btn_click. Changing the selection gathers the IDs stored in the selected rows' tag
 * objects, plus client IDs for some tree nodes, and passes them to the parent window's HiTim
 * delegate. Closing the form passes an empty list to the same delegate. BeforeMouseDown records
 * the selected row before a left click moves it, and Delete removes a line only in the editing
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using C1.Win.C1FlexGrid;

// ReSharper disable once CheckNamespace
namespace BeaverLists.ListForms
{
    public partial class TheList : BaseList
    {
        /// <summary>
        /// Opens the text editor for the selected row; every check that fails simply returns, so
        /// the default outcome is no edit.
        /// </summary>
        private void mC1FlexGrid_DoubleClick(object sender, EventArgs e)
        {
            // Any exception is swallowed here, so a failure anywhere in the checks or the dialog
            // just cancels the edit silently.
            try
            {
                // The text column is 2 for most list types and 1 for area lists, and this cell
                // must be non-null before anything else runs.
                var editCol = 2;
                if (mListType == CommonList.eListTypes.areaList)
                {
                    editCol = 1;
                }
                if (mC1FlexGrid[mC1FlexGrid.RowSel, editCol] != null)
                    {
                        var cellRange = new CellRange();
                        // The range written back on OK depends on the type: saw, wall and cover
                        // lists span column 1 to the last column, fittings start at column 0 only
                        // when the grid has no fixed columns, and others start at the edit column.
                        if (mListType == CommonList.eListTypes.sawList || mListType == CommonList.eListTypes.wallList || mListType == CommonList.eListTypes.coverList)
                            cellRange = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, 1, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);
                        else if (mListType == CommonList.eListTypes.fittings)
                        {
                            if (mC1FlexGrid.Cols.Fixed > 0)
                                cellRange = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, 1, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);
                            else
                                cellRange = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, 0, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);
                        }
                        else if (mListType == CommonList.eListTypes.areaList)
                        {
                            // Area list rows that carry user data are not edited; only untagged
                            // rows get the edit column switched to editable.
                            if (mC1FlexGrid.Rows[mC1FlexGrid.RowSel].UserData == null)
                            {
                                mC1FlexGrid.Cols[editCol].AllowEditing = true;
                                cellRange = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, editCol, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                            cellRange = mC1FlexGrid.GetCellRange(mC1FlexGrid.RowSel, editCol, mC1FlexGrid.RowSel, mC1FlexGrid.Cols.Count - 1);
                        // For non-area lists whose range is not a single space and whose columns 3
                        // and 4 differ, further guards apply: the clicked column must be editable,
                        // and rows with a position number, a number or a remark set, or a click in
                        // the Remark column, cancel the edit.
                        if (mListType != CommonList.eListTypes.areaList && cellRange.Data.ToString() != " " &&
                            mC1FlexGrid[mC1FlexGrid.RowSel, 3].ToString() != mC1FlexGrid[mC1FlexGrid.RowSel, 4].ToString())
                        {
                            if (!mC1FlexGrid.Cols[mC1FlexGrid.ColSel].AllowEditing)
                                return;
                            if (mListType == CommonList.eListTypes.singleStuds &&
                                mC1FlexGrid[mC1FlexGrid.RowSel, "PosNum"] != null)
                            {
                                return;
                            }
                            if (mListType == CommonList.eListTypes.threeDArea &&
                                mC1FlexGrid[mC1FlexGrid.RowSel, "Num"] != null)
                            {
                                return;
                            }
                            if (mListType == CommonList.eListTypes.steels &&
                                mC1FlexGrid[mC1FlexGrid.RowSel, "Remark"] != null)
                            {
                                return;
                            }
                            if ("Remark" == mC1FlexGrid.Cols[mC1FlexGrid.ColSel].Name)
                            {
                                return;
                            }
                        }
                        if (mC1FlexGrid.Cols[editCol].AllowEditing)
                        {
                            // Only a single space or text longer than one character opens the
                            // dialog, so a one-character value such as "x" or an empty string is
                            // skipped.
                            if (mC1FlexGrid[mC1FlexGrid.RowSel, editCol].ToString() == " " ||
                                mC1FlexGrid[mC1FlexGrid.RowSel, editCol].ToString().Length > 1)
                            {
                                // Area lists always qualify; other types need the next column to
                                // hold the same text, for example columns 2 and 3 both reading
                                // "Wall A".
                                if (mListType == CommonList.eListTypes.areaList ||
                                    mC1FlexGrid[mC1FlexGrid.RowSel, editCol + 1] != null &&
                                    mC1FlexGrid[mC1FlexGrid.RowSel, editCol].ToString() ==
                                    mC1FlexGrid[mC1FlexGrid.RowSel, editCol + 1].ToString())
                                {

                                    // Word wrap lets the row show the multiline text after it is
                                    // resized below.
                                    mC1FlexGrid.Styles.Normal.WordWrap = true;
                                    // The list form drops TopMost so the dialog can sit above it,
                                    // and it is set back once the dialog returns.
                                    TopMost = false;

                                    var form = new Form();
                                    var btn = new ButtonX();
                                    var tbx = new TextBoxX();
                                    var lb = new LabelX();
                                    // 
                                    // btnOK
                                    // 
                                    btn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
                                    btn.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
                                    btn.Location = new System.Drawing.Point(325, 156);
                                    btn.Name = "btnOK";
                                    btn.Size = new System.Drawing.Size(109, 22);
                                    btn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                                    btn.TabIndex = 2;
                                    btn.Text = "OK";
                                    // The OK button closes the dialog through btn_click, which
                                    // sets the OK result that the write-back depends on.
                                    btn.Click += btn_click;
                                    btn.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
                                    // 
                                    // tbx
                                    // 
                                    tbx.Text = mC1FlexGrid[mC1FlexGrid.RowSel, editCol].ToString();
                                    tbx.Location = new System.Drawing.Point(5, 20);
                                    tbx.Border.Class = "TextBoxBorder";
                                    tbx.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
                                    tbx.Location = new System.Drawing.Point(50, 17);
                                    tbx.Multiline = true;
                                    tbx.Name = "tbx";
                                    tbx.Size = new System.Drawing.Size(385, 134);
                                    tbx.TabIndex = 1;
                                    tbx.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom));
                                    // 
                                    // lb
                                    // 
                                    lb.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rectangular;
                                    lb.Location = new System.Drawing.Point(12, 14);
                                    lb.Name = "lb";
                                    lb.Size = new System.Drawing.Size(47, 22);
                                    lb.TabIndex = 0;
                                    lb.Text = "Text:";
                                    // 
                                    // Text
                                    // 
                                    form.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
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

                                    // Closing the dialog any other way gives a result other than
                                    // OK, so the grid is left unchanged.
                                    form.DialogResult = DialogResult.No;
                                    form.ShowIcon = false;
                                    form.TopMost = true;

                                    // ShowDialog blocks until the dialog closes, so tbx still
                                    // holds the edited text when it is read below.
                                    if (form.ShowDialog() == DialogResult.OK)
                                    {
                                        // For an area list, rows other than the last grid row
                                        // receive the text in column 1 only.
                                        if (mListType == CommonList.eListTypes.areaList &&
                                            mC1FlexGrid.Rows.Count - 1 != mC1FlexGrid.RowSel)
                                        {
                                            mC1FlexGrid[mC1FlexGrid.RowSel, 1] = tbx.Text;
                                        }
                                        else
                                        {
                                            // Otherwise the whole range prepared above gets the
                                            // text, and mOldEntry keeps a copy of it.
                                            cellRange.Data = tbx.Text;

                                            mOldEntry = tbx.Text;
                                            mC1FlexGrid.SetData(cellRange, tbx.Text);
                                        }
                                        // The row height is fitted to the new, possibly multiline,
                                        // text.
                                        mC1FlexGrid.AutoSizeRow(mC1FlexGrid.RowSel);
                                    }
                                    TopMost = true;
                                }
                            }
                        }
                    }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// The sender's parent is the dialog built in the double-click handler; setting
        /// DialogResult on a modal form closes it.
        /// </summary>
        private void btn_click(object sender, EventArgs e)
        {
            (((ButtonX)sender).Parent as Form).DialogResult = DialogResult.OK;
        }

        private void mC1FlexGrid_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Stores the row selected before a left click changes it; other mouse buttons
                // leave oldRowIdx untouched.
                oldRowIdx = mC1FlexGrid.RowSel;
            }
        }

        private void mC1FlexGrid_SelChange(object sender, EventArgs e)
        {
            // A RowSel below 1 means no row or the header row, so there is nothing to report.
            if (mC1FlexGrid.RowSel < 1)
            {
                return;
            }
            try
            {
                // The first selected row is handled here: each ID in its tag object is added, the
                // node is made current, and when its machine number is 80260 the client IDs
                // returned for the arguments 11002, 11002 are added after it.
                var tagObject =
                    mC1FlexGrid.Rows[mC1FlexGrid.Selection.r1].UserData as CommonList.TagObject;
                var lsIds = new List<int>();
                if (tagObject != null)
                {
                    var tmp = tagObject.mIDs;
                    foreach (var item in tmp)
                    {
                        lsIds.Add(item);
                        mProject.TheTree.NODE_SetAsCurrent(item);
                        if (mProject.TheTree.NODE_GetMachineNumber() == 80260)
                        {
                            var clientIDs = mProject.TheTree.NODE_GetClientIDs(item, 
                                11002, 11002);
                            foreach (var item2 in clientIDs.mArray)
                            {
                                lsIds.Add(item2);
                            }
                        }
                    }
                }
                // Remaining rows r1+1 to r2 are scanned, skipping any index not above Rows.Fixed;
                // with one fixed row and a selection of rows 1 to 3, row 1 is handled above and
                // rows 2 and 3 here.
                for (var i = mC1FlexGrid.Selection.r1 + 1; i <= mC1FlexGrid.Selection.r2; i++)
                {
                    if (i > mC1FlexGrid.Rows.Fixed)
                    {
                        var tagObject3 = mC1FlexGrid.Rows[i].UserData as CommonList.TagObject;
                        if (tagObject3 != null)
                        {
                            var tmp3 = tagObject3.mIDs;
                            foreach (var item in tmp3)
                            {
                                lsIds.Add(item);
                                // Here the machine number is read by ID instead of by making each
                                // node current first.
                                if (mProject.TheTree.NODE_GetMachineNumber(item) == 80260)
                                {
                                    var clientIDs = mProject.TheTree.NODE_GetClientIDs(item,
                                        11002, 11002);
                                    foreach (var item2 in clientIDs.mArray)
                                    {
                                        lsIds.Add(item2);
                                    }
                                }
                            }
                        }
                    }
                }
                // The collected list may contain the same ID more than once, since nothing removes
                // repeats before it is passed on.
                mParentListMdi.HiTim.Invoke(lsIds);
            }
            catch (Exception ex)
            {
                // Errors are recorded through Globals instead of being rethrown, so a bad row
                // cannot break selection.
                Globals.AddError(ex);
            }
        }

        private void TheList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Passing an empty list tells the parent window that nothing in this list is selected
            // any more.
            mParentListMdi.HiTim.Invoke(new List<int>());
        }

        private void mC1FlexGrid_KeyDown(object sender, KeyEventArgs e)
{
    if (e.KeyCode == Keys.Delete)
    {
                // Delete removes a line only when the toolbar button's tooltip equals the
                // localized "stopEdit" text; any other key is ignored.
                if (tbBtnDisCon.ToolTipText == mStrMan.FindStringByKey("stopEdit"))
                {
                    RemoveLine();
                }
    }
}
    }
}
