/*
 * Lists the build sections of the current storey (or, when mIsCalledFromNemetschek is set, the
 * drawings the walls belong to) in the left grid and the walls of the selected entry in the right
 * grid, lets the user toggle both, and on OK gives each chosen wall a layer. InitTable fills
 * buildTable and, through InitAllWallsTable, collects every wall into allWallsTable, the master
 * copy of the wall toggles. ShowOnlyWallsFromSection copies the selected entry's walls into
 * wallTable, and SaveWallTableIntoAllWallTable writes the toggles back before the selection
 * changes or the dialog ends. mTree acts as a shared cursor: most steps call NODE_SetAsCurrent
 * before reading a name or attribute, so each read depends on the node selected just before it.
 */
using BeaverDll.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SeldeNia.HRBForms.Generell
{
	public class CollectBuildSectionToLayerDlg : HrbBaseForm
	{
		private System.Windows.Forms.Label lblStorey;

		/// <summary>
		/// Holds three tables: buildTable for sections, wallTable for the walls shown on the right,
		/// and allWallsTable for every wall of every section.
		/// </summary>
		private DataSet dsBuildsections;

		private DataTable buildTable;

		private DataColumn dataColumn1;

		private DataColumn dataColumn2;

		private DataColumn layer;

		private DataColumn dataColumn3;

		private DataTable wallTable;

		private DataColumn wallName;

		private DataColumn wallToLayer;

		private DataColumn buildID;

		private DataColumn dataColumn4;

		private DataTable allWallsTable;

		private DataColumn dataColumn5;

		private DataColumn dataColumn6;

		private DataColumn dataColumn7;

		private DataColumn dataColumn8;

		private SplitContainer splitContainer1;

		private DevComponents.DotNetBar.Controls.DataGridViewX dgrBuildsections1;

		private DevComponents.DotNetBar.Controls.DataGridViewX dataGrid1;

		private DataGridViewTextBoxColumn buildSectionDataGridViewTextBoxColumn;

		private DataGridViewCheckBoxColumn toLayerDataGridViewCheckBoxColumn;

		private DataGridViewTextBoxColumn secIdDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn wandNameDataGridViewTextBoxColumn;

		private DataGridViewCheckBoxColumn packenDataGridViewCheckBoxColumn;

		private DataGridViewTextBoxColumn buildIDDataGridViewTextBoxColumn;

		private DataGridViewTextBoxColumn wallIDDataGridViewTextBoxColumn;

		private string mNemeFilePath;

		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallNameSport;

		/// <summary>
		/// Pairs a drawing name (mKey) with a drawing id (mValue); used only to label rows when
		/// mIsCalledFromNemetschek is set.
		/// </summary>
		private List<BeaverDll.Common.KeyValue<string, int>> mDrawingList;

		public List<int> WallIdList
		{
			get
			{
				return mWallIds;
			}
		}

		private System.ComponentModel.Container components = null;

		private MCppLink.NCTreeStructW mTree = null;

		private string mStorLayPräfix = null;

		private SeldeNia.CommonHRB.TimberFinderFromTree mTf = null;

		/// <summary>
		/// Starts at -1, so the first row that becomes current always counts as a change.
		/// </summary>
		private int lastCurRow = -1;

		private bool mIsCalledFromNemetschek = false;

		/// <summary>
		/// Receives the id of each wall that CreateLayers gives a layer; callers read it through
		/// WallIdList.
		/// </summary>
		private List<int> mWallIds = new List<int>();

		/// <summary>
		/// Takes the tree from the plugin; the prefix is put in front of every layer name and
		/// written to the storey node on OK.
		/// </summary>
		public CollectBuildSectionToLayerDlg(Plugin plug, string storLayPräfix)
			: base(plug)
		{
			mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
			if (mTree == null)
			{
				return;
			}
			mStorLayPräfix = storLayPräfix;
			InitializeComponent();
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
		}

		/// <summary>
		/// The caller supplies the tree, the drawing list and the directory of the layer index
		/// file; in that mode the first column header shows drawing names.
		/// </summary>
		public CollectBuildSectionToLayerDlg(Plugin plug, string storLayPräfix, MCppLink.NCTreeStructW tree, bool isCalledFromNemetschek, List<BeaverDll.Common.KeyValue<string, int>> drawingList, string filePath)
			: base(isCalledFromNemetschek, plug)
		{
			mTree = tree;
			if (mTree == null)
			{
				return;
			}
			mIsCalledFromNemetschek = isCalledFromNemetschek;
			mStorLayPräfix = storLayPräfix;
			mDrawingList = drawingList;
			mNemeFilePath = filePath;
			InitializeComponent();
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
			if (isCalledFromNemetschek)
			{
				buildSectionDataGridViewTextBoxColumn.HeaderText = mPlugInHRB.GetStringFromResMan("SectionDrawName");
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeldeNia.HRBForms.Generell.CollectBuildSectionToLayerDlg));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			lblStorey = new System.Windows.Forms.Label();
			buildTable = new System.Data.DataTable();
			dataColumn2 = new System.Data.DataColumn();
			layer = new System.Data.DataColumn();
			dataColumn3 = new System.Data.DataColumn();
			dsBuildsections = new System.Data.DataSet();
			wallTable = new System.Data.DataTable();
			wallName = new System.Data.DataColumn();
			wallToLayer = new System.Data.DataColumn();
			buildID = new System.Data.DataColumn();
			dataColumn4 = new System.Data.DataColumn();
			allWallsTable = new System.Data.DataTable();
			dataColumn5 = new System.Data.DataColumn();
			dataColumn6 = new System.Data.DataColumn();
			dataColumn7 = new System.Data.DataColumn();
			dataColumn8 = new System.Data.DataColumn();
			dataColumn1 = new System.Data.DataColumn();
			splitContainer1 = new System.Windows.Forms.SplitContainer();
			dgrBuildsections1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			buildSectionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			toLayerDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			secIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			dataGrid1 = new DevComponents.DotNetBar.Controls.DataGridViewX();
			wandNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			packenDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			buildIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			wallIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			cbWallNameSport = new DevComponents.DotNetBar.Controls.CheckBoxX();
			((System.ComponentModel.ISupportInitialize)buildTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)dsBuildsections).BeginInit();
			((System.ComponentModel.ISupportInitialize)wallTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)allWallsTable).BeginInit();
			((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dgrBuildsections1).BeginInit();
			((System.ComponentModel.ISupportInitialize)dataGrid1).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(lblStorey, "lblStorey");
			lblStorey.Name = "lblStorey";
			buildTable.CaseSensitive = true;
			buildTable.Columns.AddRange(new System.Data.DataColumn[3] { dataColumn2, layer, dataColumn3 });
			buildTable.TableName = "BuildTable";
			dataColumn2.ColumnName = "BuildSection";
			layer.AllowDBNull = false;
			layer.ColumnName = "toLayer";
			layer.DataType = typeof(bool);
			layer.DefaultValue = true;
			dataColumn3.AllowDBNull = false;
			dataColumn3.ColumnName = "secId";
			dataColumn3.DataType = typeof(int);
			dataColumn3.DefaultValue = -1;
			dsBuildsections.CaseSensitive = true;
			dsBuildsections.DataSetName = "NewDataSet";
			dsBuildsections.Locale = new System.Globalization.CultureInfo("de-DE");
			dsBuildsections.Tables.AddRange(new System.Data.DataTable[3] { buildTable, wallTable, allWallsTable });
			wallTable.Columns.AddRange(new System.Data.DataColumn[4] { wallName, wallToLayer, buildID, dataColumn4 });
			wallTable.TableName = "wallTable";
			wallName.ColumnName = "WandName";
			wallToLayer.AllowDBNull = false;
			wallToLayer.ColumnName = "packen";
			wallToLayer.DataType = typeof(bool);
			wallToLayer.DefaultValue = true;
			buildID.ColumnName = "BuildID";
			buildID.DataType = typeof(int);
			dataColumn4.ColumnName = "wallID";
			dataColumn4.DataType = typeof(int);
			dataColumn4.DefaultValue = -1;
			allWallsTable.Columns.AddRange(new System.Data.DataColumn[4] { dataColumn5, dataColumn6, dataColumn7, dataColumn8 });
			allWallsTable.TableName = "allWallsTable";
			dataColumn5.ColumnName = "wallname";
			dataColumn6.AllowDBNull = false;
			dataColumn6.ColumnName = "toLay";
			dataColumn6.DataType = typeof(bool);
			dataColumn6.DefaultValue = true;
			dataColumn7.ColumnName = "buildid";
			dataColumn7.DataType = typeof(int);
			dataColumn8.ColumnName = "wallid";
			dataColumn8.DataType = typeof(int);
			dataColumn1.AllowDBNull = false;
			dataColumn1.ColumnName = "layer";
			dataColumn1.DataType = typeof(bool);
			dataColumn1.DefaultValue = true;
			resources.ApplyResources(splitContainer1, "splitContainer1");
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(dgrBuildsections1);
			splitContainer1.Panel2.Controls.Add(dataGrid1);
			dgrBuildsections1.AllowUserToAddRows = false;
			dgrBuildsections1.AllowUserToDeleteRows = false;
			dgrBuildsections1.AutoGenerateColumns = false;
			dgrBuildsections1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dgrBuildsections1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[3] { buildSectionDataGridViewTextBoxColumn, toLayerDataGridViewCheckBoxColumn, secIdDataGridViewTextBoxColumn });
			dgrBuildsections1.DataMember = "BuildTable";
			dgrBuildsections1.DataSource = dsBuildsections;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dgrBuildsections1.DefaultCellStyle = dataGridViewCellStyle;
			resources.ApplyResources(dgrBuildsections1, "dgrBuildsections1");
			dgrBuildsections1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			dgrBuildsections1.MultiSelect = false;
			dgrBuildsections1.Name = "dgrBuildsections1";
			dgrBuildsections1.ReadOnly = true;
			dgrBuildsections1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgrBuildsections1_CellMouseClick);
			dgrBuildsections1.CurrentCellChanged += new System.EventHandler(dgrBuildsections_CurrentCellChanged);
			buildSectionDataGridViewTextBoxColumn.DataPropertyName = "BuildSection";
			resources.ApplyResources(buildSectionDataGridViewTextBoxColumn, "buildSectionDataGridViewTextBoxColumn");
			buildSectionDataGridViewTextBoxColumn.Name = "buildSectionDataGridViewTextBoxColumn";
			buildSectionDataGridViewTextBoxColumn.ReadOnly = true;
			buildSectionDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			toLayerDataGridViewCheckBoxColumn.DataPropertyName = "toLayer";
			resources.ApplyResources(toLayerDataGridViewCheckBoxColumn, "toLayerDataGridViewCheckBoxColumn");
			toLayerDataGridViewCheckBoxColumn.Name = "toLayerDataGridViewCheckBoxColumn";
			toLayerDataGridViewCheckBoxColumn.ReadOnly = true;
			secIdDataGridViewTextBoxColumn.DataPropertyName = "secId";
			resources.ApplyResources(secIdDataGridViewTextBoxColumn, "secIdDataGridViewTextBoxColumn");
			secIdDataGridViewTextBoxColumn.Name = "secIdDataGridViewTextBoxColumn";
			secIdDataGridViewTextBoxColumn.ReadOnly = true;
			secIdDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			dataGrid1.AllowUserToAddRows = false;
			dataGrid1.AllowUserToDeleteRows = false;
			dataGrid1.AutoGenerateColumns = false;
			dataGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[4] { wandNameDataGridViewTextBoxColumn, packenDataGridViewCheckBoxColumn, buildIDDataGridViewTextBoxColumn, wallIDDataGridViewTextBoxColumn });
			dataGrid1.DataMember = "wallTable";
			dataGrid1.DataSource = dsBuildsections;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			dataGrid1.DefaultCellStyle = dataGridViewCellStyle2;
			resources.ApplyResources(dataGrid1, "dataGrid1");
			dataGrid1.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
			dataGrid1.MultiSelect = false;
			dataGrid1.Name = "dataGrid1";
			dataGrid1.ReadOnly = true;
			dataGrid1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dataGrid1_CellMouseClick);
			wandNameDataGridViewTextBoxColumn.DataPropertyName = "WandName";
			resources.ApplyResources(wandNameDataGridViewTextBoxColumn, "wandNameDataGridViewTextBoxColumn");
			wandNameDataGridViewTextBoxColumn.Name = "wandNameDataGridViewTextBoxColumn";
			wandNameDataGridViewTextBoxColumn.ReadOnly = true;
			wandNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			packenDataGridViewCheckBoxColumn.DataPropertyName = "packen";
			resources.ApplyResources(packenDataGridViewCheckBoxColumn, "packenDataGridViewCheckBoxColumn");
			packenDataGridViewCheckBoxColumn.Name = "packenDataGridViewCheckBoxColumn";
			packenDataGridViewCheckBoxColumn.ReadOnly = true;
			buildIDDataGridViewTextBoxColumn.DataPropertyName = "BuildID";
			resources.ApplyResources(buildIDDataGridViewTextBoxColumn, "buildIDDataGridViewTextBoxColumn");
			buildIDDataGridViewTextBoxColumn.Name = "buildIDDataGridViewTextBoxColumn";
			buildIDDataGridViewTextBoxColumn.ReadOnly = true;
			buildIDDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			wallIDDataGridViewTextBoxColumn.DataPropertyName = "wallID";
			resources.ApplyResources(wallIDDataGridViewTextBoxColumn, "wallIDDataGridViewTextBoxColumn");
			wallIDDataGridViewTextBoxColumn.Name = "wallIDDataGridViewTextBoxColumn";
			wallIDDataGridViewTextBoxColumn.ReadOnly = true;
			wallIDDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			cbWallNameSport.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(cbWallNameSport, "cbWallNameSport");
			cbWallNameSport.Name = "cbWallNameSport";
			cbWallNameSport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			cbWallNameSport.CheckedChanged += new System.EventHandler(cbWallNameSport_CheckedChanged);
			resources.ApplyResources(this, "$this");
			buttonCancelVisible = true;
			buttonFromStandardVisible = true;
			buttonStandardVisible = true;
			base.Controls.Add(cbWallNameSport);
			base.Controls.Add(splitContainer1);
			base.Controls.Add(lblStorey);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			base.Name = "CollectBuildSectionToLayerDlg";
			panelVisible = true;
			base.Load += new System.EventHandler(CollectBuildSectionToLayerDlg_Load);
			base.Controls.SetChildIndex(lblStorey, 0);
			base.Controls.SetChildIndex(splitContainer1, 0);
			base.Controls.SetChildIndex(cbWallNameSport, 0);
			((System.ComponentModel.ISupportInitialize)buildTable).EndInit();
			((System.ComponentModel.ISupportInitialize)dsBuildsections).EndInit();
			((System.ComponentModel.ISupportInitialize)wallTable).EndInit();
			((System.ComponentModel.ISupportInitialize)allWallsTable).EndInit();
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dgrBuildsections1).EndInit();
			((System.ComponentModel.ISupportInitialize)dataGrid1).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The visible toggles are saved first because CreateLayers reads only allWallsTable and
		/// would miss the last edits otherwise.
		/// </summary>
		protected override bool EndOK()
		{
			SaveWallTableIntoAllWallTable();
			CreateLayers();
			if (mIsCalledFromNemetschek)
			{
				return base.EndOK();
			}
			int storeyId = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
			if (mTree.NODE_SetAsCurrent(storeyId))
			{
				mTree.NODE_AttribSet("LayerName", mStorLayPräfix, true);
			}
			mPlugInHRB.Raltalia.RefreshComboboxes();
			return base.EndOK();
		}

		/// <summary>
		/// When mIsCalledFromNemetschek is set, node id 0 is selected in place of the current
		/// storey.
		/// </summary>
		private void CollectBuildSectionToLayerDlg_Load(object sender, System.EventArgs e)
		{
			buildTable.DefaultView.AllowNew = false;
			wallTable.DefaultView.AllowNew = false;
			int storeyId = 0;
			if (!mIsCalledFromNemetschek)
			{
				storeyId = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
			}
			if (!mTree.NODE_SetAsCurrent(storeyId))
			{
				return;
			}
			if (!mIsCalledFromNemetschek)
			{
				lblStorey.Text = mTree.NODE_GetName();
			}
			InitTable();
			ShowOnlyWallsFromSection();
		}

		/// <summary>
		/// Acts only when the row index really changes; wallTable is saved before it is rebuilt,
		/// because ShowOnlyWallsFromSection clears it and would drop the previous section's edits.
		/// </summary>
		private void dgrBuildsections_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if (dgrBuildsections1.CurrentRow == null)
			{
				return;
			}
			int row = dgrBuildsections1.CurrentRow.Index;
			if (row != lastCurRow)
			{
				SaveWallTableIntoAllWallTable();
				ShowOnlyWallsFromSection();
				lastCurRow = row;
			}
		}

		/// <summary>
		/// Normal mode adds one row per timber that GetTimbers returns for the storey. The other
		/// mode adds one row per distinct NemDraw value of all walls. With NemDraw values 3, 3 and
		/// 5 it produces the rows "3 name" and "5 name", with secId 3 and 5.
		/// </summary>
		private void InitTable()
		{
			try
			{
				int storeyId = 0;
				if (!mIsCalledFromNemetschek)
				{
					storeyId = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
				}
				if (!mTree.NODE_SetAsCurrent(storeyId))
				{
					return;
				}
				mTf = new SeldeNia.CommonHRB.TimberFinderFromTree(mTree, mPlugInHRB);
				MCppLink.longArrayW longArrayW = mTf.GetTimbers(storeyId, 80002);
				if (!mIsCalledFromNemetschek && (longArrayW == null || longArrayW.Count < 1))
				{
					return;
				}
				// The column is writable only while rows are added and is set back to read-only
				// below.
				buildSectionDataGridViewTextBoxColumn.ReadOnly = false;
				DataRow nrow = null;
				buildTable.DefaultView.AllowNew = true;
				if (mIsCalledFromNemetschek)
				{
					// The key on secId lets Rows.Contains skip a drawing id that already has a
					// row.
					buildTable.PrimaryKey = new DataColumn[1] { dataColumn3 };
					MCppLink.longArrayW WELVORIOWalls = mTf.GetHRBWalls(0);
					if (WELVORIOWalls == null || WELVORIOWalls.Count < 1)
					{
						return;
					}
					int numWalls = WELVORIOWalls.Count;
					for (int j = 0; j < numWalls; j++)
					{
						int id = WELVORIOWalls.ItemVal(j);
						mTree.NODE_SetAsCurrent(id);
						MCppLink.AttributeW nemDraw = mTree.NODE_AttribGet("NemDraw");
						int drawingId = System.Convert.ToInt32(nemDraw.cVal);
						string drawingName = "";
						for (int k = 0; k < mDrawingList.Count; k++)
						{
							if (mDrawingList[k].mValue == drawingId)
							{
								drawingName = mDrawingList[k].mKey;
								break;
							}
						}
						nrow = buildTable.NewRow();
						if (nrow == null)
						{
							return;
						}
						// If no entry in mDrawingList matches, the label is the id followed by a
						// space.
						nrow[0] = drawingId.ToString() + " " + drawingName;
						nrow[2] = drawingId;
						if (!buildTable.Rows.Contains(drawingId))
						{
							buildTable.Rows.Add(nrow);
						}
					}
					// In this mode allWallsTable is filled once with all walls, each tagged with
					// its own drawing id.
					InitAllWallsTable(0);
				}
				else
				{
					for (int i = 0; i < longArrayW.Count; i++)
					{
						int sectionId = longArrayW.ItemVal(i);
						nrow = buildTable.NewRow();
						if (nrow == null)
						{
							return;
						}
						buildTable.Rows.Add(nrow);
						mTree.NODE_SetAsCurrent(sectionId);
						buildTable.Rows[i][0] = mTree.NODE_GetName();
						buildTable.Rows[i][2] = sectionId;
						// buildTable starts empty here, so row i is the row just added and holds
						// sectionId.
						InitAllWallsTable(i);
					}
				}
				buildSectionDataGridViewTextBoxColumn.ReadOnly = true;
				buildTable.DefaultView.AllowNew = false;
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Appends the walls of one section after the rows already present. i indexes
		/// allWallsTable, and j indexes the wall array. With 4 existing rows and 3 walls, i runs 4
		/// to 6 while j runs 0 to 2. Column 2 gets the section id, or the NemDraw id in the other
		/// mode, and this is the value ShowOnlyWallsFromSection matches against secId. The toLay
		/// column keeps its default of true.
		/// </summary>
		private void InitAllWallsTable(int buildIndex)
		{
			try
			{
				MCppLink.longArrayW WELVORIOWalls;
				if (!mIsCalledFromNemetschek)
				{
					WELVORIOWalls = mTf.GetHRBWalls(System.Convert.ToInt32(buildTable.Rows[buildIndex][2]));
				}
				else
				{
					WELVORIOWalls = mTf.GetHRBWalls(0);
				}
				if (WELVORIOWalls == null || WELVORIOWalls.Count < 1)
				{
					return;
				}
				int numWalls = WELVORIOWalls.Count;
				int countWallsInAllWallsTable = allWallsTable.Rows.Count;
				DataRow nrow = null;
				int j = 0;
				for (int i = countWallsInAllWallsTable; i < numWalls + countWallsInAllWallsTable; i++)
				{
					int id = WELVORIOWalls.ItemVal(j);
					mTree.NODE_SetAsCurrent(id);
					nrow = allWallsTable.NewRow();
					if (nrow == null)
					{
						return;
					}
					allWallsTable.Rows.Add(nrow);
					allWallsTable.Rows[i][3] = id;
					allWallsTable.Rows[i][0] = mTree.NODE_GetName();
					if (!mIsCalledFromNemetschek)
					{
						allWallsTable.Rows[i][2] = buildTable.Rows[buildIndex][2];
					}
					else
					{
						MCppLink.AttributeW nemDraw = mTree.NODE_AttribGet("NemDraw");
						string drawingId = nemDraw.cVal;
						allWallsTable.Rows[i][2] = System.Convert.ToInt32(drawingId);
					}
					j++;
				}
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		private void ShowOnlyWallsFromSection()
		{
			try
			{
				wallTable.Clear();
				int j = 0;
				// Holds the secId of the selected row, not a row index.
				int actRowInBuildTable = System.Convert.ToInt32(buildTable.Rows[dgrBuildsections1.CurrentRow.Index][2]);
				wallTable.DefaultView.AllowNew = true;
				for (int i = 0; i < allWallsTable.Rows.Count; i++)
				{
					int id_section = System.Convert.ToInt32(allWallsTable.Rows[i][2]);
					if (id_section == actRowInBuildTable)
					{
						DataRow nrow = wallTable.NewRow();
						if (nrow == null)
						{
							return;
						}
						wallTable.Rows.Add(nrow);
						wallTable.Rows[j][0] = allWallsTable.Rows[i][0];
						wallTable.Rows[j][1] = allWallsTable.Rows[i][1];
						wallTable.Rows[j][2] = allWallsTable.Rows[i][2];
						wallTable.Rows[j][3] = allWallsTable.Rows[i][3];
						j++;
					}
				}
				wallTable.DefaultView.AllowNew = false;
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Matches rows by wall id in column 3 and copies the toggle in column 1. Walls not shown
		/// in wallTable keep their stored value.
		/// </summary>
		private void SaveWallTableIntoAllWallTable()
		{
			try
			{
				for (int i = 0; i < allWallsTable.Rows.Count; i++)
				{
					int id = System.Convert.ToInt32(allWallsTable.Rows[i][3]);
					for (int j = 0; j < wallTable.Rows.Count; j++)
					{
						int id2 = System.Convert.ToInt32(wallTable.Rows[j][3]);
						if (id2 == id)
						{
							bool toLay = System.Convert.ToBoolean(wallTable.Rows[j][1]);
							allWallsTable.Rows[i][1] = toLay;
							break;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Goes through the checked sections and their walls. It skips walls switched off in
		/// allWallsTable, builds a layer name from the prefix, the section number and the wall
		/// name, gets a layer index, and stores that index on the wall node.
		/// </summary>
		private void CreateLayers()
		{
			try
			{
				string neuerLayerName = null;
				string wallName = null;
				int blatt_Nr2 = -1;
				for (int blatt_Nr = 0; blatt_Nr < buildTable.Rows.Count; blatt_Nr++)
				{
					// A 1-based section number. With prefix "EG", the second row and the wall "W
					// 12", the layer name is "EG_2_W 12".
					int i = blatt_Nr + 1;
					if (!System.Convert.ToBoolean(buildTable.Rows[blatt_Nr][1]))
					{
						continue;
					}
					MCppLink.longArrayW WELVORIOWalls;
					if (!mIsCalledFromNemetschek)
					{
						WELVORIOWalls = mTf.GetHRBWalls(System.Convert.ToInt32(buildTable.Rows[blatt_Nr][2]));
					}
					else
					{
						WELVORIOWalls = mTf.GetHRBWalls(0);
					}
					if (WELVORIOWalls == null || WELVORIOWalls.Count < 1)
					{
						continue;
					}
					int numWalls = WELVORIOWalls.Count;
					for (int j = 0; j < numWalls; j++)
					{
						int id = WELVORIOWalls.ItemVal(j);
						mTree.NODE_SetAsCurrent(id);
						// GetHRBWalls(0) returns walls of every drawing, so walls whose NemDraw
						// differs from this row's id are skipped.
						if (mIsCalledFromNemetschek)
						{
							MCppLink.AttributeW nemDraw = mTree.NODE_AttribGet("NemDraw");
							blatt_Nr2 = System.Convert.ToInt32(nemDraw.cVal);
							if (System.Convert.ToInt32(buildTable.Rows[blatt_Nr][2]) != blatt_Nr2)
							{
								continue;
							}
						}
						// A wall counts as chosen unless it is found in allWallsTable with its
						// toggle off.
						bool wallToLayer = true;
						for (int k = 0; k < allWallsTable.Rows.Count; k++)
						{
							if (id != System.Convert.ToInt32(allWallsTable.Rows[k][3]))
							{
								continue;
							}
							if (!System.Convert.ToBoolean(allWallsTable.Rows[k][1]))
							{
								wallToLayer = false;
							}
							break;
						}
						if (!wallToLayer || !mTree.NODE_SetAsCurrent(id))
						{
							continue;
						}
						wallName = mTree.NODE_GetName();
						// The short name is the "aw" or "iw" resource text plus the last
						// space-separated part of the name. An AussenWand value of "true" picks
						// "aw", so "Wand 12" becomes the aw text followed by "12".
						if (cbWallNameSport.Checked)
						{
							string[] splitString = wallName.Split(new char[1] { ' ' });
							MCppLink.AttributeW isAussenWall = mTree.NODE_AttribGet("AussenWand");
							if (isAussenWall.cVal == "true")
							{
								wallName = mPlugInHRB.GetStringFromResMan("aw") + splitString[splitString.Length - 1];
							}
							else
							{
								wallName = mPlugInHRB.GetStringFromResMan("iw") + splitString[splitString.Length - 1];
							}
						}
						if (!mIsCalledFromNemetschek)
						{
							neuerLayerName = mStorLayPräfix + "_" + i + "_" + wallName;
						}
						else
						{
							neuerLayerName = mStorLayPräfix + "_" + blatt_Nr2 + "_" + wallName;
						}
						if (!mTree.NODE_SetAsCurrent(id))
						{
							continue;
						}
						int layerIndex = -1;
						// Layer indices are kept in the file "wetolayers", one "index=name" per
						// line. The path is joined without a separator, so mNemeFilePath has to
						// end with one. A name already in the file reuses its index. A new name
						// gets the last index read plus 1 and is appended. With lines "1=a" and
						// "2=b" a new name gets 3; with no file it gets 1.
						if (mIsCalledFromNemetschek)
						{
							bool layerFoundInFile = false;
							int writtenLayerIdx = 0;
							if (!System.IO.Directory.Exists(mNemeFilePath))
							{
								System.IO.Directory.CreateDirectory(mNemeFilePath);
							}
							if (System.IO.File.Exists(mNemeFilePath + "wetolayers"))
							{
								System.IO.StreamReader sr = new System.IO.StreamReader(mNemeFilePath + "wetolayers");
								while (!sr.EndOfStream)
								{
									string line = sr.ReadLine();
									// A line without "=" makes Substring throw, and the outer
									// catch logs it and stops the whole loop.
									string temp = line.Substring(line.IndexOf("=") + 1);
									line = line.Substring(0, line.IndexOf("="));
									writtenLayerIdx = System.Convert.ToInt32(line);
									if (temp == neuerLayerName)
									{
										layerFoundInFile = true;
										layerIndex = writtenLayerIdx;
										break;
									}
								}
								sr.Close();
							}
							if (!layerFoundInFile)
							{
								layerIndex = writtenLayerIdx + 1;
								System.IO.StreamWriter sw = new System.IO.StreamWriter(mNemeFilePath + "wetolayers", append: true);
								sw.WriteLine(layerIndex.ToString() + "=" + neuerLayerName);
								sw.Close();
							}
						}
						else
						{
							// Outside that mode, WallFactory creates the layer and returns its
							// index.
							layerIndex = SeldeNia.HrbWalls.WallFactory.CreatePacketLayer(neuerLayerName, mTree);
						}
						if (!mTree.NODE_SetAsCurrent(id))
						{
							continue;
						}
						mWallIds.Add(id);
						// The index is narrowed to short when it is stored on the wall node.
						mTf.SetLayernumberForBough(mTree, (short)layerIndex, id, neuerLayerName);
					}
				}
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The grid is read-only, so clicks in the check column flip the bound value directly;
		/// RowIndex -1 is the header row.
		/// </summary>
		private void dgrBuildsections1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 1 && e.RowIndex != -1)
			{
				buildTable.Rows[e.RowIndex][e.ColumnIndex] = !System.Convert.ToBoolean(buildTable.Rows[e.RowIndex][e.ColumnIndex]);
			}
		}

		private void dataGrid1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 1 && e.RowIndex != -1)
			{
				// Only wallTable changes here; the toggle reaches allWallsTable when
				// SaveWallTableIntoAllWallTable next runs.
				wallTable.Rows[e.RowIndex][e.ColumnIndex] = !System.Convert.ToBoolean(wallTable.Rows[e.RowIndex][e.ColumnIndex]);
			}
		}

		/// <summary>
		/// Reloads each shown wall's full name from the tree and shortens it when the box is
		/// checked. Only the displayed names change, because CreateLayers derives its names from
		/// the tree again.
		/// </summary>
		private void cbWallNameSport_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				foreach (DataRow row in wallTable.Rows)
				{
					mTree.NODE_SetAsCurrent(int.Parse(row[3].ToString()));
					row[0] = mTree.NODE_GetName();
					if (!cbWallNameSport.Checked)
					{
						continue;
					}
					string[] splitString = row[0].ToString().Split(new char[1] { ' ' });
					MCppLink.AttributeW isAussenWall = mTree.NODE_AttribGet("AussenWand");
					if (isAussenWall.cVal == "true")
					{
						row[0] = mPlugInHRB.GetStringFromResMan("aw") + splitString[splitString.Length - 1];
					}
					else
					{
						row[0] = mPlugInHRB.GetStringFromResMan("iw") + splitString[splitString.Length - 1];
					}
				}
			}
			catch (System.Exception ex)
			{
				BeaverDll.Common.Globals.AddError(ex);
			}
		}
	}
}
