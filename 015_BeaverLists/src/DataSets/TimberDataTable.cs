namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TimberDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event TimberRowChangeEventHandler TimberRowChanging;
            
            public event TimberRowChangeEventHandler TimberRowChanged;
            
            public event TimberRowChangeEventHandler TimberRowDeleting;
            
            public event TimberRowChangeEventHandler TimberRowDeleted;
            
            public TimberDataTable() {
                this.TableName = "Timber";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal TimberDataTable(global::System.Data.DataTable table) {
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
            
            public TimberRow this[int index] {
                get {
                    return ((TimberRow)(this.Rows[index]));
                }
            }
            
            public void AddTimberRow(TimberRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                TimberDataTable cln = ((TimberDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new TimberDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public TimberRow NewTimberRow() {
                return ((TimberRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TimberRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(TimberRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.TimberRowChanged != null)) {
                    this.TimberRowChanged(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TimberRowChanging != null)) {
                    this.TimberRowChanging(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TimberRowDeleted != null)) {
                    this.TimberRowDeleted(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TimberRowDeleting != null)) {
                    this.TimberRowDeleting(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveTimberRow(TimberRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TimberRow : global::System.Data.DataRow {
            
            private TimberDataTable tableTimber;
            
            internal TimberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTimber = ((TimberDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TimberRowChangeEvent : global::System.EventArgs {
            
            private TimberRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public TimberRowChangeEvent(TimberRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public TimberRow Row {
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
