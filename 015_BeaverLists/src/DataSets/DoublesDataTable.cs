namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DoublesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event DoublesRowChangeEventHandler DoublesRowChanging;
            
            public event DoublesRowChangeEventHandler DoublesRowChanged;
            
            public event DoublesRowChangeEventHandler DoublesRowDeleting;
            
            public event DoublesRowChangeEventHandler DoublesRowDeleted;
            
            public DoublesDataTable() {
                this.TableName = "Doubles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal DoublesDataTable(global::System.Data.DataTable table) {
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
            
            public DoublesRow this[int index] {
                get {
                    return ((DoublesRow)(this.Rows[index]));
                }
            }
            
            public void AddDoublesRow(DoublesRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                DoublesDataTable cln = ((DoublesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new DoublesDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public DoublesRow NewDoublesRow() {
                return ((DoublesRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DoublesRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(DoublesRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DoublesRowChanged != null)) {
                    this.DoublesRowChanged(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.DoublesRowChanging != null)) {
                    this.DoublesRowChanging(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.DoublesRowDeleted != null)) {
                    this.DoublesRowDeleted(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DoublesRowDeleting != null)) {
                    this.DoublesRowDeleting(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveDoublesRow(DoublesRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DoublesRow : global::System.Data.DataRow {
            
            private DoublesDataTable tableDoubles;
            
            internal DoublesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDoubles = ((DoublesDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DoublesRowChangeEvent : global::System.EventArgs {
            
            private DoublesRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public DoublesRowChangeEvent(DoublesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public DoublesRow Row {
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
