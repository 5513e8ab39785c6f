/*
 * Builds and runs a Windows Forms dialog that shows one editable grid row for a given list type,
 * then checks the entries and copies the values to and from a caller's row. The constructor stores
 * the list type, then FormatGridByListType builds the columns from the project defaults, fills the
 * measure-unit header row, and calls RemoveCols to drop columns by name for that type. Then
 * finishConstruction appends the single data row. Callers fill that row with SetDialogRow, show
 * the dialog, and read it back with SetRowValuesByDialog. AfterEdit checks numeric input and
 * recomputes NETFL, and the OK button closes the dialog only when VarifyUserEntrys passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BeaverLists.CommonList;
using BeaverLists.Starting;
using BeaverDll.Common;

using C1.Win.C1FlexGrid;

namespace BeaverLists.ListForms.GenerellDialogs
{
	public class CreateGridRowDlg : ListsBaseDlg
	{
		private System.Windows.Forms.GroupBox grpBoxComps;
		private C1.Win.C1FlexGrid.C1FlexGrid mC1FlexGrid;
		private System.Windows.Forms.Label lblInfoDebug;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Read by formatting, validation and edit handling; it starts as error, and
		/// FormatGridByListType rewrites massesHRB to comps, so later checks see comps.
		/// </summary>
		private eListTypes mListType = CommonList.eListTypes.error;



		/// <summary>
		/// Only builds the controls; it formats no grid and adds no data row.
		/// </summary>
		private CreateGridRowDlg()
		{
			InitializeComponent();
		}

		public CreateGridRowDlg(BeaverLists.Starting.ListProjekt proj, BeaverLists.CommonList.eListTypes typ)
			: base(proj)
		{
			InitializeComponent();
			base.StandardButtonsVisible(false, eVisibleBtns.both);
			// Must be set before FormatGridByListType, which reads it to choose the layout.
			mListType = typ;
			// Formatting resets Rows.Count to the fixed-row count, so it must run before
			// finishConstruction or the added data row would be cut off.
			FormatGridByListType(proj.ProjDefaults);
			finishConstruction();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
				{
					components.Dispose();
				}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CreateGridRowDlg));
			this.grpBoxComps = new System.Windows.Forms.GroupBox();
			this.lblInfoDebug = new System.Windows.Forms.Label();
			this.mC1FlexGrid = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.grpBoxComps.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// grpBoxComps
			// 
			this.grpBoxComps.AccessibleDescription = resources.GetString("grpBoxComps.AccessibleDescription");
			this.grpBoxComps.AccessibleName = resources.GetString("grpBoxComps.AccessibleName");
			this.grpBoxComps.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBoxComps.Anchor")));
			this.grpBoxComps.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBoxComps.BackgroundImage")));
			this.grpBoxComps.Controls.Add(this.lblInfoDebug);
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
			// lblInfoDebug
			// 
			this.lblInfoDebug.AccessibleDescription = resources.GetString("lblInfoDebug.AccessibleDescription");
			this.lblInfoDebug.AccessibleName = resources.GetString("lblInfoDebug.AccessibleName");
			this.lblInfoDebug.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInfoDebug.Anchor")));
			this.lblInfoDebug.AutoSize = ((bool)(resources.GetObject("lblInfoDebug.AutoSize")));
			this.lblInfoDebug.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInfoDebug.Dock")));
			this.lblInfoDebug.Enabled = ((bool)(resources.GetObject("lblInfoDebug.Enabled")));
			this.lblInfoDebug.Font = ((System.Drawing.Font)(resources.GetObject("lblInfoDebug.Font")));
			this.lblInfoDebug.Image = ((System.Drawing.Image)(resources.GetObject("lblInfoDebug.Image")));
			this.lblInfoDebug.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoDebug.ImageAlign")));
			this.lblInfoDebug.ImageIndex = ((int)(resources.GetObject("lblInfoDebug.ImageIndex")));
			this.lblInfoDebug.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInfoDebug.ImeMode")));
			this.lblInfoDebug.Location = ((System.Drawing.Point)(resources.GetObject("lblInfoDebug.Location")));
			this.lblInfoDebug.Name = "lblInfoDebug";
			this.lblInfoDebug.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInfoDebug.RightToLeft")));
			this.lblInfoDebug.Size = ((System.Drawing.Size)(resources.GetObject("lblInfoDebug.Size")));
			this.lblInfoDebug.TabIndex = ((int)(resources.GetObject("lblInfoDebug.TabIndex")));
			this.lblInfoDebug.Text = resources.GetString("lblInfoDebug.Text");
			this.lblInfoDebug.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInfoDebug.TextAlign")));
			this.lblInfoDebug.Visible = ((bool)(resources.GetObject("lblInfoDebug.Visible")));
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
			this.mC1FlexGrid.Styles = new C1.Win.C1FlexGrid.CellStyleCollection("Normal{BackColor:Cornsilk;ForeColor:DarkSlateGray;Border:Flat,1,Tan,Both;}\tFixed{BackColor:Moccasin;ForeColor:SaddleBrown;Border:None,1,Black,Both;}\tHighlight{BackColor:SlateGray;ForeColor:White;}\tSearch{BackColor:Highlight;ForeColor:HighlightText;}\tFrozen{BackColor:Beige;}\tEmptyArea{BackColor:Tan;Border:Flat,1,ControlDarkDark,Both;}\tGrandTotal{BackColor:Black;ForeColor:White;}\tSubtotal0{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal1{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal2{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal3{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal4{BackColor:ControlDarkDark;ForeColor:White;}\tSubtotal5{BackColor:ControlDarkDark;ForeColor:White;}\t");
			this.mC1FlexGrid.TabIndex = ((int)(resources.GetObject("mC1FlexGrid.TabIndex")));
			this.mC1FlexGrid.Text = resources.GetString("mC1FlexGrid.Text");
			this.mC1FlexGrid.Visible = ((bool)(resources.GetObject("mC1FlexGrid.Visible")));
			this.mC1FlexGrid.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_CellButtonClick);
			this.mC1FlexGrid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.mC1FlexGrid_AfterEdit);
			// 
			// CreateGridRowDlg
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.grpBoxComps);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CreateGridRowDlg";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Controls.SetChildIndex(this.grpBoxComps, 0);
			this.grpBoxComps.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mC1FlexGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region private funcs
		/// <summary>
		/// Checks only the first data row, whose index equals the fixed-row count. Shifters and
		/// wallComp check row 3 from column 1 on. Fittings checks only columns 0 to 2. Comps and
		/// threeDArea allow two named columns to stay empty. Every other type checks all but the
		/// last column, and roofTiles never fails. An exception returns whatever AddErrorToList
		/// returns.
		/// </summary>
		private bool VarifyUserEntrys()
		{
			try
			{
				if (mListType == CommonList.eListTypes.shifters || mListType == CommonList.eListTypes.wallComp)
				{
					// Starts at 1 because these layouts set two fixed columns, and column 0 holds
					// no entry.
					for (int i = 1; i < mC1FlexGrid.Cols.Count; i++)
					{
						if (mC1FlexGrid[3, mC1FlexGrid.Cols[i].Name] == null ||
							mC1FlexGrid[3, mC1FlexGrid.Cols[i].Name].ToString() == "")
						{
							return false;
						}
					}
					return true;
				}
				else if (mListType == CommonList.eListTypes.fittings)
				{
					if (mC1FlexGrid[2, mC1FlexGrid.Cols[0].Name] == null ||
						mC1FlexGrid[2, mC1FlexGrid.Cols[0].Name].ToString() == "")
					{
						return false;
					}
					if (mC1FlexGrid[2, mC1FlexGrid.Cols[1].Name] == null ||
						mC1FlexGrid[2, mC1FlexGrid.Cols[1].Name].ToString() == "")
					{
						return false;
					}
					if (mC1FlexGrid[2, mC1FlexGrid.Cols[2].Name] == null ||
						mC1FlexGrid[2, mC1FlexGrid.Cols[2].Name].ToString() == "")
					{
						return false;
					}
					return true;
				}
				else if (mListType == CommonList.eListTypes.comps)
				{
					// Comps falls through to the final return true once no required column is
					// empty.
					for (int i = 0; i < mC1FlexGrid.Cols.Count; i++)
					{
						if (mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name] == null ||
							mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name].ToString() == "")
						{
							if (mC1FlexGrid.Cols[i].Name != "RngMtrSmall" && mC1FlexGrid.Cols[i].Name != "Length")
							{
								return false;
							}
						}
					}
				}
				else if (mListType == CommonList.eListTypes.threeDArea)
				{
					for (int i = 0; i < mC1FlexGrid.Cols.Count; i++)
					{
						if (mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name] == null ||
							mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name].ToString() == "")
						{
							if (mC1FlexGrid.Cols[i].Name != "RngMtrSmall" && mC1FlexGrid.Cols[i].Name != "Material")
							{
								return false;
							}
						}
					}
				}

				else
				{
					// The last column is skipped, so it may stay empty for these types.
					for (int i = 0; i < mC1FlexGrid.Cols.Count - 1; i++)
					{
						if (mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name] == null ||
							mC1FlexGrid[2, mC1FlexGrid.Cols[i].Name].ToString() == "")
						{
							if (mListType != CommonList.eListTypes.roofTiles)
							{
								return false;
							}
						}
					}
				}
				return true;
			}
			catch (Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Runs after the columns have names, because removal looks each column up by name.
		/// </summary>
		private void RemoveCols()
		{
			try
			{
				switch (mListType)
				{
					case eListTypes.carpenter:
						RemoveCols(new string[] { "PosNum", "RngMtrSmall", "Area", "Volume", "CncNum", "Opitmiztn", "Remark" });
						break;
					case eListTypes.sawList:
						RemoveCols(new string[] { "Num", "Remark" });
						break;
					case eListTypes.threeDArea:
						RemoveCols(new string[] { "Num", "Sign", "Remark", "Picture" });
						break;
					case eListTypes.steels:
						RemoveCols(new string[] { "RngMtrSmall", "CncNum", "Remark" });
						break;
					case eListTypes.shifters:
					case eListTypes.wallComp:
						RemoveCols(new string[] { "Remark" });
						break;
					case eListTypes.fittings:
					case eListTypes.roofTiles:
					case eListTypes.roofLen:
					case eListTypes.roofArea:
					case eListTypes.areaList:
						RemoveCols(new string[] { "Remark" });
						break;
					case eListTypes.wallList:
					case eListTypes.coverList:
						RemoveCols(new string[] { "Remark", "Picture" });
						break;
					case eListTypes.comps:
						RemoveCols(new string[] { "Area", "Remark" });
						break;
					default:
						// Reached for types without a case, such as error. The exception is logged
						// here, so every column stays.
						throw new Exception("NO VALID LISTTYPE, code missing: " + this.Name);
				}
			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Each name is removed independently, so one failed lookup does not stop the rest.
		/// </summary>
		private void RemoveCols(string[] colIndexers)
		{
			foreach (string index in colIndexers)
			{
				RemoveCols(index);
			}
		}

		private void RemoveCols(string colIndexer)
		{
			try
			{
				// An unknown or already removed name fails here, and the failure is only logged.
				mC1FlexGrid.Cols.Remove(mC1FlexGrid.Cols[colIndexer].Index);

			}
			catch (Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}

		private void finishConstruction()
		{
			lblInfoDebug.Visible = false;
			// This is the only data row, at index Rows.Fixed, which the copy and check methods
			// address.
			mC1FlexGrid.Rows.Add();
		}

		private void mC1FlexGrid_CellButtonClick(object sender, RowColEventArgs e)
		{
			TopMost = false;
			// The clicked cell and the selected row range from r1 to r2 are passed on. TopMost is
			// off during this call and back on afterwards.
			ListGridManager.ChangeMaterial(mC1FlexGrid, e.Col, e.Row, mC1FlexGrid.Selection.r1, mC1FlexGrid.Selection.r2);
			TopMost = true;
		}
		#endregion
		/// <summary>
		/// Text columns are never checked. For numeric columns in the checked types, a negative
		/// entry is replaced by the string "1" taken from ParamName, with a message. A value that
		/// cannot be converted becomes 1.0 and is logged. For example, typing -5 leaves "1" in the
		/// cell.
		/// </summary>
		private void mC1FlexGrid_AfterEdit(object sender, RowColEventArgs e)
		{
			Column theCol = mC1FlexGrid.Cols[e.Col];
			if (theCol == null || theCol.Name == "PartName" || theCol.Name == "Material" || theCol.Name == "Description" || theCol.Name == "RoofPrtlNameShort" || theCol.Name == "Name")
			{
				return;
			}
			else if (mListType == CommonList.eListTypes.roofTiles ||
				mListType == CommonList.eListTypes.shifters ||
				mListType == CommonList.eListTypes.wallComp ||
				mListType == CommonList.eListTypes.roofLen ||
				mListType == CommonList.eListTypes.roofArea ||
				mListType == CommonList.eListTypes.fittings)
			{
				//nothing to do
			}
			else if (mListType == CommonList.eListTypes.wallList ||
				mListType == CommonList.eListTypes.coverList ||
				mListType == CommonList.eListTypes.threeDArea)
			{
				// As below, a negative or non-numeric value is reset before NETFL is worked out.
				try
				{
					if (Convert.ToDouble(theCol[e.Row]) < 0)
					{
						throw new ArgumentException("Value must be greater than 0!!!", "1");
					}
				}
				catch (ArgumentException ex)
				{
					mC1FlexGrid[e.Row, e.Col] = ex.ParamName;
					StringMan.ShowMessageBox("ValNotZero", "ListOutPut", 2, 2);
				}
				catch (Exception ex)
				{
					mC1FlexGrid[e.Row, e.Col] = 1.0;
					ListError.AddErrorToList(ex);
				}
				// NETFL is rebuilt from the row after every edit of a numeric column, not only
				// after edits of its own inputs.
				if (mListType == CommonList.eListTypes.wallList)
				{
					// Net area is gross area minus window, door and free openings, for example 20 -
					// 3 - 2 - 1 = 14.
					mC1FlexGrid.Rows[e.Row]["NETFL"] = Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["BRTFL"]) - Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["ApertWin"]) - Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["ApertDoor"]) - Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["AperFree"]);
				}
				else if (mListType == CommonList.eListTypes.coverList || mListType == CommonList.eListTypes.threeDArea)
				{
					// For example, BRTFL 12 and Apert 2 give NETFL 10.
					mC1FlexGrid.Rows[e.Row]["NETFL"] = Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["BRTFL"]) - Convert.ToDouble(mC1FlexGrid.Rows[e.Row]["Apert"]);
				}
			}
			else
			{
				try
				{
					if (Convert.ToDouble(theCol[e.Row]) < 0)
					{
						throw new ArgumentException("Value must be greater than 0!!!", "1");
					}
				}
				catch (ArgumentException ex)
				{
					mC1FlexGrid[e.Row, e.Col] = ex.ParamName;
					StringMan.ShowMessageBox("ValNotZero", "ListOutPut", 2, 2);
				}
				catch (Exception ex)
				{
					mC1FlexGrid[e.Row, e.Col] = 1.0;
					ListError.AddErrorToList(ex);
				}
			}
		}

		/// <summary>
		/// Returns false if captions and indexers are missing or differ in count. Shifters and
		/// wallComp get a fixed three-row layout with merged column pairs. Every other type gets
		/// one caption column per indexer and a measure-unit row.
		/// </summary>
		private bool FormatGridByListType(ListDefaults defs)
		{
			try
			{
				if (mListType == eListTypes.massesHRB)
				{
					mListType = eListTypes.comps;
				}
				string[] colIndexer = null;
				stringCollection cols = defs.ListCaptions(mListType, ref colIndexer);
				if (cols == null || cols.Count < 1 || colIndexer == null || colIndexer.Length != cols.Count)
				{
					return false;
				}
				ListPrintingDefaultsObject lpdo = new ListPrintingDefaultsObject(mListType, defs.XmlMan);
				// Filled in the generic path, and handed to the shifter and wallComp unit setters
				// in the other two paths.
				eMeasureUnits[] emu = new eMeasureUnits[lpdo.MeasureUnits.Count];
				C1.Win.C1FlexGrid.C1FlexGrid grid = this.mC1FlexGrid;
				if (mListType == eListTypes.shifters)
				{
					if (grid == null)
					{
						return false;
					}
					grid.AllowEditing = true;
					// Three fixed rows: row 0 allows merging, and the last fixed row holds the
					// measure units. The grid has 14 columns in all.
					grid.Cols.Fixed = 2;
					grid.Rows.Count = 3;
					grid.Rows.Fixed = 3;
					grid.Cols.Count = 17 - 3;
					grid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
					grid.Rows[0].AllowMerging = true;
					// Columns 4 through 11 get the decimal mask.
					for (int j = 4; j < (grid.Cols.Count - 2); j++)
					{
						grid.Cols[j].Format = ListGridManager.FormatMask(mProj.ProjDefaults.DecimalPoints);
					}

					int trackCaptions = 0;
					// Grid columns 1 to 3 take the first three captions.
					for (int k = 0; k < 3; k++)
					{
						trackCaptions = k + 1;
						grid.Cols[trackCaptions].Name = colIndexer[k];
						grid.Cols[trackCaptions].Caption = cols[k];
					}
					int u = 3;
					trackCaptions = 4;

					// C# evaluates arguments left to right, so pass 0 merges grid columns 4 and 5
					// using indexers 3, 4 and 5. After four passes the columns run to 11 and u
					// reaches 15.
					for (int k = 0; k < 4; k++)
					{
						ListGridManager.MergeTwoCols(grid, mProj.StringMan, trackCaptions++, trackCaptions++, colIndexer[u++], colIndexer[u++], colIndexer[u++]);
					}

					grid.Cols[12].Name = colIndexer[15];
					grid.Cols[12].Caption = cols[15];
					// Column 13 is used only when a seventeenth indexer exists, and is removed
					// otherwise.
					if (colIndexer.Length > 16)
					{
						grid.Cols[13].Name = colIndexer[16];
						grid.Cols[13].Caption = cols[16];
					}
					else
					{
						grid.Cols.Remove(grid.Cols[13]);
					}

					Row tr = grid.Rows[grid.Rows.Fixed - 1];
					ListGridManager.SetShifterGridMeasureUnits(grid, tr, mProj.StringMan, emu);


					for (int j = 0; j < grid.Cols.Count; j++)
					{
						grid.AutoSizeCols(j);
					}
					this.Size = new Size(850, 220);
					RemoveCols();
					return true;
				}
				else if (mListType == eListTypes.wallComp)
				{
					if (grid == null)
					{
						return false;
					}
					grid.AllowEditing = true;
					grid.Cols.Fixed = 2;
					grid.Rows.Count = 3;
					grid.Rows.Fixed = 3;
					// WallComp grid: 13 columns, with columns 1 to 4 plain and three merged pairs
					// in columns 5 to 10.
					grid.Cols.Count = 16 - 3;
					grid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictCols;
					grid.Rows[0].AllowMerging = true;
					for (int j = 5; j < (grid.Cols.Count - 1); j++)
					{
						grid.Cols[j].Format = ListGridManager.FormatMask(mProj.ProjDefaults.DecimalPoints);
					}

					int trackCaptions = 0;
					for (int k = 0; k < 4; k++)
					{
						trackCaptions = k + 1;
						grid.Cols[trackCaptions].Name = colIndexer[k];
						grid.Cols[trackCaptions].Caption = cols[k];
					}
					int u = 4;
					trackCaptions = 5;

					for (int k = 0; k < 3; k++)
					{
						// Pass 0 merges columns 5 and 6 with indexers 4 to 6. When the loop ends,
						// u is 13, which matches the indexers used for columns 11 and 12.
						ListGridManager.MergeTwoCols(grid, mProj.StringMan, trackCaptions++, trackCaptions++, colIndexer[u++], colIndexer[u++], colIndexer[u++]);
					}

					grid.Cols[11].Name = colIndexer[13];
					grid.Cols[11].Caption = cols[13];
					grid.Cols[12].Name = colIndexer[14];
					grid.Cols[12].Caption = cols[14];
					Row tr = grid.Rows[grid.Rows.Fixed - 1];
					ListGridManager.SetWallCompGridMeasureUnits(grid, tr, mProj.StringMan, emu);

					for (int j = 0; j < grid.Cols.Count; j++)
					{
						grid.AutoSizeCols(j);
					}
					this.Size = new Size(850, 220);
					RemoveCols();
					return true;
				}

				grid.AllowEditing = true;
				// Generic layout: fixed row 0 for captions and fixed row 1 for measure units.
				grid.Rows.Count = 2;
				grid.Rows.Fixed = 2;
				grid.Cols.Count = cols.Count;
				for (int i = 0; i < grid.Cols.Count; i++)
				{
					grid.Cols[i].Caption = cols[i];
					grid.Cols[i].Name = colIndexer[i];

					// Pieces is the only column without the decimal mask.
					if (grid.Cols[i].Name != "Pieces")
					{
						grid.Cols[i].Format = ListGridManager.FormatMask(mProj.ProjDefaults.DecimalPoints);
					}
				}

				Row rowMU = grid.Rows[1];
				// Written by column index, so more measure units than columns fail and are logged.
				for (int i = 0; i < lpdo.MeasureUnits.Count; i++)
				{
					rowMU[i] = ListDefaults.BabylonStringFrom_eMeasureUnit(mProj.StringMan, ListDefaults.StringToEnumMeasureUnits(lpdo.MeasureUnits[i]));
					emu[i] = ListDefaults.StringToEnumMeasureUnits(lpdo.MeasureUnits[i]);
				}
				if (mListType == eListTypes.error || mListType == eListTypes.sawList || mListType == eListTypes.threeDArea || mListType == eListTypes.steels
					|| mListType == eListTypes.fittings || mListType == eListTypes.wallList || mListType == eListTypes.coverList || mListType == eListTypes.comps)
				{
					// Columns named Material get the "|..." combo list, so their cell button fires
					// CellButtonClick. A type without that column fails here and is logged.
					grid.Cols["Material"].ComboList = "|...";
				}

				if (grid.Cols["NETFL"] != null)
				{
					// NETFL is computed in AfterEdit, so the user cannot type into it.
					grid.Cols["NETFL"].AllowEditing = false;
				}

				RemoveCols();
				return true;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Copies the caller's values into the dialog's data row by column name, skipping empty
		/// names. A name the grid lacks stops the copy partway, and the error is logged.
		/// </summary>
		public bool SetDialogRow(Row rw, string[] theIndexers)
		{
			try
			{
				Row row = mC1FlexGrid.Rows[mC1FlexGrid.Rows.Fixed];
				if (row == null)
				{
					return false;
				}
				foreach (string index in theIndexers)
				{
					if (index != "")
					{
						row[index] = rw[index]; //An den Inhalt kommt man nur zeilenweiße
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

		/// <summary>
		/// Copies the other way, from the dialog's data row into the caller's row, under the same
		/// name rules.
		/// </summary>
		public bool SetRowValuesByDialog(ref Row rw, string[] theIndexers)
		{
			try
			{
				Row row = mC1FlexGrid.Rows[mC1FlexGrid.Rows.Fixed];
				if (row == null)
				{
					return false;
				}
				foreach (string index in theIndexers)
				{
					if (index != "")
					{
						rw[index] = row[index]; //An den Inhalt kommt man nur zeilenweiße
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				return ListError.AddErrorToList(ex);
			}
		}

		#region public properties

		/// <summary>
		/// Passes through to the project given to the base class.
		/// </summary>
		public ListDefaults ListDefs
		{
			get { return base.mProj.ProjDefaults; }
		}

		public ListsStringManager StringMan
		{
			get { return base.mProj.StringMan; }
		}
		#endregion

		/// <summary>
		/// On failed validation the dialog stays open after the message; only valid entries set OK
		/// and close it.
		/// </summary>
		protected override void btnOK_Click(object sender, EventArgs e)
		{
			if (!VarifyUserEntrys())
			{
				StringMan.ShowMessageBox("NonValidVal", "ListOutPut", 2, 2);
				return;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

}
