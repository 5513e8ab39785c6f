namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FittingsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event FittingsRowChangeEventHandler FittingsRowChanging;
            
            public event FittingsRowChangeEventHandler FittingsRowChanged;
            
            public event FittingsRowChangeEventHandler FittingsRowDeleting;
            
            public event FittingsRowChangeEventHandler FittingsRowDeleted;
            
            public FittingsDataTable() {
                this.TableName = "Fittings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            internal FittingsDataTable(global::System.Data.DataTable table) {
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
            
            public FittingsRow this[int index] {
                get {
                    return ((FittingsRow)(this.Rows[index]));
                }
            }
            
            public void AddFittingsRow(FittingsRow row) {
                this.Rows.Add(row);
            }
            
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                FittingsDataTable cln = ((FittingsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                return new FittingsDataTable();
            }
            
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public FittingsRow NewFittingsRow() {
                return ((FittingsRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FittingsRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(FittingsRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FittingsRowChanged != null)) {
                    this.FittingsRowChanged(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FittingsRowChanging != null)) {
                    this.FittingsRowChanging(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FittingsRowDeleted != null)) {
                    this.FittingsRowDeleted(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FittingsRowDeleting != null)) {
                    this.FittingsRowDeleting(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveFittingsRow(FittingsRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FittingsRow : global::System.Data.DataRow {
            
            private FittingsDataTable tableFittings;
            
            internal FittingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFittings = ((FittingsDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FittingsRowChangeEvent : global::System.EventArgs {
            
            private FittingsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public FittingsRowChangeEvent(FittingsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public FittingsRow Row {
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
