namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RoofTilesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowChanging;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowChanged;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowDeleting;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowDeleted;
            
            public RoofTilesDataTable() {
                this.TableName = "RoofTiles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal RoofTilesDataTable(global::System.Data.DataTable table) {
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
            
            public RoofTilesRow this[int index] {
                get {
                    return ((RoofTilesRow)(this.Rows[index]));
                }
            }
            
            public void AddRoofTilesRow(RoofTilesRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                RoofTilesDataTable cln = ((RoofTilesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new RoofTilesDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public RoofTilesRow NewRoofTilesRow() {
                return ((RoofTilesRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RoofTilesRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(RoofTilesRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RoofTilesRowChanged != null)) {
                    this.RoofTilesRowChanged(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RoofTilesRowChanging != null)) {
                    this.RoofTilesRowChanging(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RoofTilesRowDeleted != null)) {
                    this.RoofTilesRowDeleted(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RoofTilesRowDeleting != null)) {
                    this.RoofTilesRowDeleting(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveRoofTilesRow(RoofTilesRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RoofTilesRow : global::System.Data.DataRow {
            
            private RoofTilesDataTable tableRoofTiles;
            
            internal RoofTilesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRoofTiles = ((RoofTilesDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class RoofTilesRowChangeEvent : global::System.EventArgs {
            
            private RoofTilesRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public RoofTilesRowChangeEvent(RoofTilesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public RoofTilesRow Row {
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
