/*
 * Wraps a read-only DataGrid bound to the single DataTable inside a DataSet, so other code can
 * fill a list through a few calls. Columns are added or removed as a pair: a DataColumn in the
 * table plus a text-box style whose MappingName ties it to that column. Rows are built from string
 * arrays and read back as string arrays by position. Most mutating methods swallow any exception,
 * so a failed call leaves the grid unchanged without notice.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ZalriRio
{
    public class ZalriRioForm : System.Windows.Forms.Control
    {
        #region Members
        /// <summary>
        /// This is the only table added to ColumnListSet, so every Tables[0] lookup in this class
        /// reaches it.
        /// </summary>
        private DataTable ColumnListTable;
        private DataSet ColumnListSet;
        private DataGrid ColumnListGrid;
        private DataGridTableStyle ColumnListStyle;
        private DataGridTextBoxColumn ColumnListNrStyle;
        private DataGridTextBoxColumn ColumnListNameStyle;
        private DataGridTextBoxColumn ColumnListTypStyle;
        /// <summary>
        /// Holds the style made by the latest AddNewColumnToGrid call, and ColumnWidth writes only
        /// to this one.
        /// </summary>
        private DataGridTextBoxColumn NewColumnStyle;
        private DataRow Row;
        private DataColumn NewColumn;
        private System.ComponentModel.Container components = null;
        #endregion Members
        #region Constructors
        public ZalriRioForm()
        {
            InitializeComponent();
        }
        #endregion Constructors
        #region Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// The table style matches the table through MappingName "ColumnListTable", and each preset
        /// column style shows a column only once one named NrColumn, NameColumn or TypColumn
        /// exists.
        /// </summary>
        private void InitializeComponent()
        {
            ColumnListGrid = new System.Windows.Forms.DataGrid();
            ColumnListTable = new System.Data.DataTable();
            ColumnListStyle = new System.Windows.Forms.DataGridTableStyle();
            ColumnListNrStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            ColumnListNameStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            ColumnListTypStyle = new System.Windows.Forms.DataGridTextBoxColumn();
            ColumnListSet = new System.Data.DataSet();
            ((System.ComponentModel.ISupportInitialize)(ColumnListGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ColumnListTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ColumnListSet)).BeginInit();
            this.SuspendLayout();
            // 
            // ColumnListGrid
            // 
            ColumnListGrid.AllowSorting = false;
            ColumnListGrid.AlternatingBackColor = System.Drawing.Color.LightGray;
            ColumnListGrid.BackColor = System.Drawing.Color.DarkGray;
            ColumnListGrid.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            ColumnListGrid.CaptionBackColor = System.Drawing.Color.White;
            ColumnListGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            ColumnListGrid.CaptionForeColor = System.Drawing.Color.Navy;
            ColumnListGrid.CaptionVisible = false;
            ColumnListGrid.DataMember = "";
            ColumnListGrid.DataSource = ColumnListTable;
            ColumnListGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            ColumnListGrid.ForeColor = System.Drawing.Color.Black;
            ColumnListGrid.GridLineColor = System.Drawing.Color.Black;
            ColumnListGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            ColumnListGrid.HeaderBackColor = System.Drawing.Color.Silver;
            ColumnListGrid.HeaderForeColor = System.Drawing.Color.Black;
            ColumnListGrid.LinkColor = System.Drawing.Color.Navy;
            ColumnListGrid.Location = new System.Drawing.Point(0, 0);
            ColumnListGrid.Name = "ColumnListGrid";
            ColumnListGrid.ParentRowsBackColor = System.Drawing.Color.White;
            ColumnListGrid.ParentRowsForeColor = System.Drawing.Color.Black;
            ColumnListGrid.ReadOnly = true;
            ColumnListGrid.RowHeaderWidth = 15;
            ColumnListGrid.SelectionBackColor = System.Drawing.Color.Navy;
            ColumnListGrid.SelectionForeColor = System.Drawing.Color.White;
            ColumnListGrid.Size = new System.Drawing.Size(192, 136);
            ColumnListGrid.TabIndex = 0;
            ColumnListGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            ColumnListStyle});
            ColumnListGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColumnListGrid_MouseUp);
            // 
            // ColumnListTable
            // 
            ColumnListTable.TableName = "ColumnListTable";
            // 
            // ColumnListStyle
            // 
            ColumnListStyle.AllowSorting = false;
            ColumnListStyle.DataGrid = ColumnListGrid;
            ColumnListStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            ColumnListNrStyle,
            ColumnListNameStyle,
            ColumnListTypStyle});
            ColumnListStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            ColumnListStyle.MappingName = "ColumnListTable";
            ColumnListStyle.RowHeaderWidth = 15;
            // 
            // ColumnListNrStyle
            // 
            ColumnListNrStyle.Format = "";
            ColumnListNrStyle.FormatInfo = null;
            ColumnListNrStyle.HeaderText = "Nr.";
            ColumnListNrStyle.MappingName = "NrColumn";
            ColumnListNrStyle.ReadOnly = true;
            ColumnListNrStyle.Width = 20;
            // 
            // ColumnListNameStyle
            // 
            ColumnListNameStyle.Format = "";
            ColumnListNameStyle.FormatInfo = null;
            ColumnListNameStyle.HeaderText = "Name";
            ColumnListNameStyle.MappingName = "NameColumn";
            ColumnListNameStyle.ReadOnly = true;
            ColumnListNameStyle.Width = 75;
            // 
            // ColumnListTypStyle
            // 
            ColumnListTypStyle.Format = "";
            ColumnListTypStyle.FormatInfo = null;
            ColumnListTypStyle.HeaderText = "Typ";
            ColumnListTypStyle.MappingName = "TypColumn";
            ColumnListTypStyle.ReadOnly = true;
            ColumnListTypStyle.Width = 75;
            // 
            // ColumnListSet
            // 
            ColumnListSet.DataSetName = "ColumnListSet";
            ColumnListSet.Locale = new CultureInfo("de-DE");
            ColumnListSet.Tables.AddRange(new System.Data.DataTable[] {
            ColumnListTable});
            // 
            // ZalriRioForm
            // 
            this.Controls.Add(ColumnListGrid);
            this.Name = "ZalriRioForm";
            this.Size = new System.Drawing.Size(192, 136);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ColumnListGrid_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(ColumnListGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ColumnListTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ColumnListSet)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// The data column is added first, so if Columns.Add throws, for example on a duplicate
        /// name, no style is created and the error is dropped.
        /// </summary>
        public void AddNewColumnToGrid(string caption, string columnname, string defaultvalue)
        {
            try
            {
                NewColumn = new DataColumn();
                NewColumn.Caption = caption;
                NewColumn.ColumnName = columnname;
                NewColumn.DefaultValue = defaultvalue;
                ColumnListTable.Columns.Add(NewColumn);
                NewColumnStyle = new DataGridTextBoxColumn();
                NewColumnStyle.MappingName = columnname;
                NewColumnStyle.HeaderText = caption;
                ColumnListStyle.GridColumnStyles.Add(NewColumnStyle);
            }
            catch
            {
            }
        }

        public void RemoveColumnFromGrid(int index)
        {
            try
            {
                // The name is read before removal because the matching grid style is found by that
                // name afterwards.
                string columnname = ColumnListTable.Columns[index].ColumnName;
                ColumnListTable.Columns.RemoveAt(index);
                // Removes the style whose MappingName matches the removed column's name.
                ColumnListStyle.GridColumnStyles.Remove(ColumnListStyle.GridColumnStyles[columnname]);
            }
            catch
            {
            }
        }

        public void InsertDataToNewRow(string[] OneStringPerColumn)
        {
            try
            {
                // The grid is writable only while the row is filled and added, then goes back to
                // read-only.
                ColumnListGrid.ReadOnly = false;
                Row = ColumnListTable.NewRow();
                CountRows();
                int i = 0;
                foreach (string oneString in OneStringPerColumn)
                {
                    // Surplus strings are skipped: with 3 columns and 5 strings only the first 3
                    // are stored, and columns without a string keep their DefaultValue.
                    if (i < CountColumns())
                    {
                        Row[i] = oneString;
                    }
                    i++;
                }
                ColumnListTable.Rows.Add(Row);
                ColumnListGrid.ReadOnly = true;
            }
            catch
            {
            }
        }
        public void RemoveRowFromGrid(int index)
        {
            try
            {
                // An out-of-range index throws inside the try, so the call then does nothing.
                ColumnListTable.Rows.RemoveAt(index);
            }
            catch
            {
            }
        }

        public int CountRows()
        {
            return ColumnListSet.Tables[0].Rows.Count;
        }
        public int CountColumns()
        {
            return ColumnListSet.Tables[0].Columns.Count;
        }

        public int GetSelectedRowIndex()
        {
            return ColumnListGrid.CurrentRowIndex;
        }

        public void ClearList()
        {
            ColumnListTable.Clear();
        }

        public void RefreshList()
        {
            ColumnListGrid.Refresh();
        }

        /// <summary>
        /// Returns every cell of the row as text, so three columns give a three-element array; a
        /// bad index throws here because nothing catches it.
        /// </summary>
        public string[] getDataFromCurrentRow(int index)
        {
            int columns = CountColumns();
            string[] resulti = new string[columns];
            for (int i = 0; i < columns; i++)
            {
                resulti[i] = ColumnListSet.Tables[0].Rows[index][i].ToString();
            }
            return resulti;
        }

        #endregion Methods

        #region Events
        private void ColumnListGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only with more than one row is the current row highlighted; the handler is hooked to
            // both the grid and this control.
            if (ColumnListSet.Tables[0].Rows.Count > 1)
            {
                ColumnListGrid.Select(ColumnListGrid.CurrentRowIndex);
            }
        }

        #endregion Events

        #region Properties
        public int ColumnWidth
        {
            set
            {
                // Needs at least one AddNewColumnToGrid call first, since the field is only set
                // there.
                NewColumnStyle.Width = value;
            }
        }

        public DataGrid TheRealGrid
        {
            get
            {
                return ColumnListGrid;
            }
        }
        #endregion Properties
    }
}
