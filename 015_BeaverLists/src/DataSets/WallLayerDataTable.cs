/*
 * Defines a WallLayer table that declares no columns of its own, its row class, and the
 * event-argument class for its row events. Rows come from NewWallLayerRow through
 * NewRowFromBuilder, so each row built here is a WallLayerRow. The indexer and the typed events
 * rely on that when they cast. Every DataTable row notification calls the base handler first and
 * then raises the matching typed event with a WallLayerRowChangeEvent carrying the row and action.
 * CreateInstance keeps copies made by Clone and Copy typed as WallLayerDataTable.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WallLayerDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Typed versions of the four DataTable row notifications. The handlers receive the row
            /// already cast to WallLayerRow.
            /// </summary>
            public event WallLayerRowChangeEventHandler WallLayerRowChanging;
            
            public event WallLayerRowChangeEventHandler WallLayerRowChanged;
            
            public event WallLayerRowChangeEventHandler WallLayerRowDeleting;
            
            public event WallLayerRowChangeEventHandler WallLayerRowDeleted;
            
            /// <summary>
            /// The name is set first, then InitClass runs inside BeginInit and EndInit. InitClass
            /// adds nothing, so the table starts with no columns.
            /// </summary>
            public WallLayerDataTable() {
                this.TableName = "WallLayer";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Takes over the name, case sensitivity, locale and minimum capacity of an existing
            /// table, but none of its columns or rows. This constructor reads table.DataSet, so the
            /// source table must be inside a DataSet.
            /// </summary>
            internal WallLayerDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Settings that match the DataSet's are left unset, so this table keeps inheriting
                // them. For example, a table whose locale equals its DataSet's locale does not get
                // its own Locale.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // Only presizes row storage; it is not an upper bound.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Hidden from designer property grids. The value is Rows.Count, which also counts rows
            /// marked Deleted but not yet accepted.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts Rows[index] to WallLayerRow. Indexes below 0 or at Count and above make Rows
            /// throw.
            /// </summary>
            public WallLayerRow this[int index] {
                get {
                    return ((WallLayerRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Accepts only a row not yet in a table, normally one from NewWallLayerRow. The add
            /// raises the changing and changed events with Action Add.
            /// </summary>
            public void AddWallLayerRow(WallLayerRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates Rows directly, so rows appear in collection order.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The cast holds because base.Clone creates the copy through CreateInstance. InitVars
            /// then runs on the copy.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                WallLayerDataTable cln = ((WallLayerDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Used by Clone and Copy to make the new table, keeping the copy typed.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new WallLayerDataTable();
            }
            
            /// <summary>
            /// Empty, since this table keeps no column fields that would need rebinding.
            /// </summary>
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public WallLayerRow NewWallLayerRow() {
                return ((WallLayerRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable builds every new row here, which is why the events and the indexer can
            /// cast rows to WallLayerRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WallLayerRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(WallLayerRow);
            }
            
            /// <summary>
            /// Base handlers first, typed handlers second. A typed event raised with no subscribers
            /// is skipped.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WallLayerRowChanged != null)) {
                    this.WallLayerRowChanged(this, new WallLayerRowChangeEvent(((WallLayerRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WallLayerRowChanging != null)) {
                    this.WallLayerRowChanging(this, new WallLayerRowChangeEvent(((WallLayerRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WallLayerRowDeleted != null)) {
                    this.WallLayerRowDeleted(this, new WallLayerRowChangeEvent(((WallLayerRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the delete takes effect, so handlers can still read the row's values.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WallLayerRowDeleting != null)) {
                    this.WallLayerRowDeleting(this, new WallLayerRowChangeEvent(((WallLayerRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Deletes the row and takes it out of Rows at once instead of leaving it marked
            /// Deleted.
            /// </summary>
            public void RemoveWallLayerRow(WallLayerRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WallLayerRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table in its typed form, cast once when the row is constructed.
            /// </summary>
            private WallLayerDataTable tableWallLayer;
            
            internal WallLayerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWallLayer = ((WallLayerDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class WallLayerRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Both values are set in the constructor and are only readable afterwards.
            /// </summary>
            private WallLayerRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public WallLayerRowChangeEvent(WallLayerRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public WallLayerRow Row {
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
