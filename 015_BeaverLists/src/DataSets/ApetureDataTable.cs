namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ApetureDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event ApetureRowChangeEventHandler ApetureRowChanging;
            
            public event ApetureRowChangeEventHandler ApetureRowChanged;
            
            public event ApetureRowChangeEventHandler ApetureRowDeleting;
            
            public event ApetureRowChangeEventHandler ApetureRowDeleted;
            
            public ApetureDataTable() {
                this.TableName = "Apeture";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal ApetureDataTable(global::System.Data.DataTable table) {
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
            
            public ApetureRow this[int index] {
                get {
                    return ((ApetureRow)(this.Rows[index]));
                }
            }
            
            public void AddApetureRow(ApetureRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                ApetureDataTable cln = ((ApetureDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new ApetureDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public ApetureRow NewApetureRow() {
                return ((ApetureRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApetureRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(ApetureRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ApetureRowChanged != null)) {
                    this.ApetureRowChanged(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ApetureRowChanging != null)) {
                    this.ApetureRowChanging(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ApetureRowDeleted != null)) {
                    this.ApetureRowDeleted(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ApetureRowDeleting != null)) {
                    this.ApetureRowDeleting(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveApetureRow(ApetureRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ApetureRow : global::System.Data.DataRow {
            
            private ApetureDataTable tableApeture;
            
            internal ApetureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApeture = ((ApetureDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ApetureRowChangeEvent : global::System.EventArgs {
            
            private ApetureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public ApetureRowChangeEvent(ApetureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public ApetureRow Row {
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
