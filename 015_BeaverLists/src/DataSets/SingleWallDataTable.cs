namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SingleWallDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event SingleWallRowChangeEventHandler SingleWallRowChanging;
            
            public event SingleWallRowChangeEventHandler SingleWallRowChanged;
            
            public event SingleWallRowChangeEventHandler SingleWallRowDeleting;
            
            public event SingleWallRowChangeEventHandler SingleWallRowDeleted;
            
            public SingleWallDataTable() {
                this.TableName = "SingleWall";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal SingleWallDataTable(global::System.Data.DataTable table) {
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
            
            public SingleWallRow this[int index] {
                get {
                    return ((SingleWallRow)(this.Rows[index]));
                }
            }
            
            public void AddSingleWallRow(SingleWallRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                SingleWallDataTable cln = ((SingleWallDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new SingleWallDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public SingleWallRow NewSingleWallRow() {
                return ((SingleWallRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SingleWallRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(SingleWallRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SingleWallRowChanged != null)) {
                    this.SingleWallRowChanged(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SingleWallRowChanging != null)) {
                    this.SingleWallRowChanging(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SingleWallRowDeleted != null)) {
                    this.SingleWallRowDeleted(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SingleWallRowDeleting != null)) {
                    this.SingleWallRowDeleting(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveSingleWallRow(SingleWallRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SingleWallRow : global::System.Data.DataRow {
            
            private SingleWallDataTable tableSingleWall;
            
            internal SingleWallRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSingleWall = ((SingleWallDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SingleWallRowChangeEvent : global::System.EventArgs {
            
            private SingleWallRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public SingleWallRowChangeEvent(SingleWallRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public SingleWallRow Row {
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
