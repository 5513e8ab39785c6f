namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ThreeDAreaDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowChanging;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowChanged;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowDeleting;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowDeleted;
            
            public ThreeDAreaDataTable() {
                this.TableName = "ThreeDArea";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal ThreeDAreaDataTable(global::System.Data.DataTable table) {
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
            
            public ThreeDAreaRow this[int index] {
                get {
                    return ((ThreeDAreaRow)(this.Rows[index]));
                }
            }
            
            public void AddThreeDAreaRow(ThreeDAreaRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                ThreeDAreaDataTable cln = ((ThreeDAreaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new ThreeDAreaDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public ThreeDAreaRow NewThreeDAreaRow() {
                return ((ThreeDAreaRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ThreeDAreaRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(ThreeDAreaRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ThreeDAreaRowChanged != null)) {
                    this.ThreeDAreaRowChanged(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ThreeDAreaRowChanging != null)) {
                    this.ThreeDAreaRowChanging(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ThreeDAreaRowDeleted != null)) {
                    this.ThreeDAreaRowDeleted(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ThreeDAreaRowDeleting != null)) {
                    this.ThreeDAreaRowDeleting(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveThreeDAreaRow(ThreeDAreaRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ThreeDAreaRow : global::System.Data.DataRow {
            
            private ThreeDAreaDataTable tableThreeDArea;
            
            internal ThreeDAreaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableThreeDArea = ((ThreeDAreaDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ThreeDAreaRowChangeEvent : global::System.EventArgs {
            
            private ThreeDAreaRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public ThreeDAreaRowChangeEvent(ThreeDAreaRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public ThreeDAreaRow Row {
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
