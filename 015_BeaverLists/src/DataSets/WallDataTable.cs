/*
 * Defines a Wall table that declares no columns of its own, its row class, and the event-argument
 * class for its row events. NewWallRow goes through NewRowFromBuilder, so rows this table builds
 * are WallRow objects. That is what lets the indexer, the four typed events and WallRowChangeEvent
 * cast rows without checks. Each DataTable row notification first runs the base handler and then
 * the matching typed event, which gets the row and action wrapped in a WallRowChangeEvent. Clone
 * and CreateInstance keep copies typed as WallDataTable.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WallDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Typed counterparts of RowChanging, RowChanged, RowDeleting and RowDeleted. Each is
            /// raised only after the matching base notification has run, and only when it has
            /// subscribers.
            /// </summary>
            public event WallRowChangeEventHandler WallRowChanging;
            
            public event WallRowChangeEventHandler WallRowChanged;
            
            public event WallRowChangeEventHandler WallRowDeleting;
            
            public event WallRowChangeEventHandler WallRowDeleted;
            
            /// <summary>
            /// TableName is set before initialization, and InitClass runs between BeginInit and
            /// EndInit. InitClass is empty here, so the new table has no columns.
            /// </summary>
            public WallDataTable() {
                this.TableName = "Wall";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only the name, case sensitivity, locale and minimum capacity of another
            /// table; no columns or rows are taken over. The source table must belong to a DataSet,
            /// because its settings are compared with that DataSet's settings.
            /// </summary>
            internal WallDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity and locale are copied only when they differ from the DataSet's,
                // so otherwise the table keeps following the DataSet. Locales are compared by
                // culture name.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // MinimumCapacity only presizes row storage and does not limit the row count.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Browsable(false) hides Count from designer property grids. Rows.Count also includes
            /// rows marked Deleted that have not been accepted yet.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Indexes into Rows and casts the row to WallRow. An index outside 0..Count-1 makes
            /// Rows throw.
            /// </summary>
            public WallRow this[int index] {
                get {
                    return ((WallRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Pass a row from NewWallRow on this table; Rows.Add rejects a row that already
            /// belongs to a table. Adding raises the changing and changed events with Action Add.
            /// </summary>
            public void AddWallRow(WallRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Yields the rows of Rows in order, so foreach (WallRow r in table) works.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone builds the copy through CreateInstance, so the cast to WallDataTable
            /// holds. InitVars is then called on the copy, as it is in every table of this kind.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                WallDataTable cln = ((WallDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Clone and Copy create their new table here, which keeps the copy a WallDataTable
            /// instead of a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new WallDataTable();
            }
            
            /// <summary>
            /// Left empty because this table keeps no column fields to rebind.
            /// </summary>
            internal void InitVars() {
            }
            
            private void InitClass() {
            }
            
            public WallRow NewWallRow() {
                return ((WallRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for each new row, so every row the table creates is a WallRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WallRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(WallRow);
            }
            
            /// <summary>
            /// The base call comes first so that plain RowChanged handlers run before the typed
            /// ones. The cast on e.Row relies on NewRowFromBuilder creating only WallRow objects.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WallRowChanged != null)) {
                    this.WallRowChanged(this, new WallRowChangeEvent(((WallRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WallRowChanging != null)) {
                    this.WallRowChanging(this, new WallRowChangeEvent(((WallRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WallRowDeleted != null)) {
                    this.WallRowDeleted(this, new WallRowChangeEvent(((WallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the row is deleted, so subscribers still see the row's current values.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WallRowDeleting != null)) {
                    this.WallRowDeleting(this, new WallRowChangeEvent(((WallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and takes it out of the collection at once, rather than
            /// leaving it marked Deleted. It raises the deleting and deleted events along the way.
            /// </summary>
            public void RemoveWallRow(WallRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WallRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning table cast to its typed form, taken once when the row is built.
            /// </summary>
            private WallDataTable tableWall;
            
            internal WallRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWall = ((WallDataTable)(this.Table));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class WallRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row and the action are fixed by the constructor and are exposed read-only
            /// through Row and Action.
            /// </summary>
            private WallRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public WallRowChangeEvent(WallRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public WallRow Row {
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
