namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WinDoorElemDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowChanging;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowChanged;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowDeleting;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowDeleted;
            
            public WinDoorElemDataTable() {
                this.TableName = "WinDoorElem";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal WinDoorElemDataTable(global::System.Data.DataTable table) {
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
            
            public WinDoorElemRow this[int index] {
                get {
                    return ((WinDoorElemRow)(this.Rows[index]));
                }
            }
            
            public void AddWinDoorElemRow(WinDoorElemRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                WinDoorElemDataTable cln = ((WinDoorElemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new WinDoorElemDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public WinDoorElemRow NewWinDoorElemRow() {
                return ((WinDoorElemRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WinDoorElemRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(WinDoorElemRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WinDoorElemRowChanged != null)) {
                    this.WinDoorElemRowChanged(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WinDoorElemRowChanging != null)) {
                    this.WinDoorElemRowChanging(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WinDoorElemRowDeleted != null)) {
                    this.WinDoorElemRowDeleted(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WinDoorElemRowDeleting != null)) {
                    this.WinDoorElemRowDeleting(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveWinDoorElemRow(WinDoorElemRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WinDoorElemRow : global::System.Data.DataRow {
            
            private WinDoorElemDataTable tableWinDoorElem;
            
            internal WinDoorElemRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWinDoorElem = ((WinDoorElemDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class WinDoorElemRowChangeEvent : global::System.EventArgs {
            
            private WinDoorElemRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public WinDoorElemRowChangeEvent(WinDoorElemRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public WinDoorElemRow Row {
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
