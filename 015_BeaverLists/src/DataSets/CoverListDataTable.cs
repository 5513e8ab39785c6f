namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CoverListDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event CoverListRowChangeEventHandler CoverListRowChanging;
            
            public event CoverListRowChangeEventHandler CoverListRowChanged;
            
            public event CoverListRowChangeEventHandler CoverListRowDeleting;
            
            public event CoverListRowChangeEventHandler CoverListRowDeleted;
            
            public CoverListDataTable() {
                this.TableName = "CoverList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal CoverListDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public CoverListRow this[int index] {
                get {
                    return ((CoverListRow)(this.Rows[index]));
                }
            }
            
            public void AddCoverListRow(CoverListRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                CoverListDataTable cln = ((CoverListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new CoverListDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public CoverListRow NewCoverListRow() {
                return ((CoverListRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CoverListRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(CoverListRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CoverListRowChanged != null)) {
                    this.CoverListRowChanged(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CoverListRowChanging != null)) {
                    this.CoverListRowChanging(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CoverListRowDeleted != null)) {
                    this.CoverListRowDeleted(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CoverListRowDeleting != null)) {
                    this.CoverListRowDeleting(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveCoverListRow(CoverListRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CoverListRow : global::System.Data.DataRow {
            
            private CoverListDataTable tableCoverList;
            
            internal CoverListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCoverList = ((CoverListDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class CoverListRowChangeEvent : global::System.EventArgs {
            
            private CoverListRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public CoverListRowChangeEvent(CoverListRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public CoverListRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
