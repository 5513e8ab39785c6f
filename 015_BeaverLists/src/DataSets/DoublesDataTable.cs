/*
 * Defines a typed table with eight columns (text, double and int values), a row type whose
 * properties read and write those columns, and an event-argument type, all nested in the partial
 * Timbers class. The table creates its columns once in InitClass and keeps references to them in
 * fields. The row type reaches every cell through those fields, so they must always point at
 * columns that are actually in the table's Columns. Rows are made by NewDoublesRow, which goes
 * through NewRowFromBuilder, and are attached with AddDoublesRow. The four row change and delete
 * notifications are re-raised as typed events when handlers are attached.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DoublesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached column references, set by InitClass for a new table and rebound by InitVars
            /// after cloning. The Column getters and every row property read these fields, so a
            /// field that is null, or that points at a column outside Columns, breaks cell access
            /// for that column.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnVAL;
            
            private global::System.Data.DataColumn columnExtra;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Raised from the OnRow overrides below, after the base DataTable has raised its own
            /// untyped event for the same change.
            /// </summary>
            public event DoublesRowChangeEventHandler DoublesRowChanging;
            
            public event DoublesRowChangeEventHandler DoublesRowChanged;
            
            public event DoublesRowChangeEventHandler DoublesRowDeleting;
            
            public event DoublesRowChangeEventHandler DoublesRowDeleted;
            
            /// <summary>
            /// BeginInit and EndInit bracket column creation, so the table completes initialization
            /// only after all eight columns have been added.
            /// </summary>
            public DoublesDataTable() {
                this.TableName = "Doubles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings, not columns or rows, so the column fields stay
            /// null until InitVars runs. The source table must belong to a DataSet, because both
            /// comparisons below read its DataSet.
            /// </summary>
            internal DoublesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive and Locale are copied only when they differ from the owning
                // DataSet's values; otherwise this table keeps its defaults.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared through ToString, which compares culture names such as
                // "de-DE" against "en-US".
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Returns the cached column, for callers that need a DataColumn object, for example to
            /// pass to DataRow.IsNull or to build a filter.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn VALColumn {
                get {
                    return this.columnVAL;
                }
            }
            
            public global::System.Data.DataColumn ExtraColumn {
                get {
                    return this.columnExtra;
                }
            }
            
            public global::System.Data.DataColumn StryIDColumn {
                get {
                    return this.columnStryID;
                }
            }
            
            public global::System.Data.DataColumn BSecIDColumn {
                get {
                    return this.columnBSecID;
                }
            }
            
            public global::System.Data.DataColumn StoreyColumn {
                get {
                    return this.columnStorey;
                }
            }
            
            public global::System.Data.DataColumn BuildSecColumn {
                get {
                    return this.columnBuildSec;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Counts every entry in Rows, including rows marked Deleted that are not yet accepted.
            /// The Browsable attribute hides the property from property browsers.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The index is a position in Rows, from 0 to Count - 1, and out-of-range values throw
            /// from the collection indexer. The cast holds because this table creates its rows as
            /// DoublesRow in NewRowFromBuilder.
            /// </summary>
            public DoublesRow this[int index] {
                get {
                    return ((DoublesRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Expects a detached row, normally one from NewDoublesRow. Rows.Add rejects a row that
            /// is already in this or another table.
            /// </summary>
            public void AddDoublesRow(DoublesRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Yields rows as untyped objects in Rows order, so a foreach caller must cast each
            /// item to DoublesRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance obtained from CreateInstance.
            /// InitVars then re-reads all eight fields by name from the clone's own Columns, so the
            /// clone's typed accessors use the columns the clone actually holds.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                DoublesDataTable cln = ((DoublesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes base operations that create a table of the same kind, such as Clone, produce a
            /// DoublesDataTable instead of a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new DoublesDataTable();
            }
            
            /// <summary>
            /// The names looked up must match those used in InitClass exactly. A name not found in
            /// Columns leaves its field null.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnVAL = base.Columns["VAL"];
                this.columnExtra = base.Columns["Extra"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// The add order fixes the ordinals: Name 0, VAL 1, Extra 2, StryID 3, BSecID 4, Storey
            /// 5, BuildSec 6, TreeID 7. No column gets a default or an expression, so every cell of
            /// a new row starts as DBNull. MappingType.Attribute makes each column serialize as an
            /// XML attribute of its row element.
            /// </summary>
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnVAL = new global::System.Data.DataColumn("VAL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVAL);
                this.columnExtra = new global::System.Data.DataColumn("Extra", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnExtra);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStorey = new global::System.Data.DataColumn("Storey", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStorey);
                this.columnBuildSec = new global::System.Data.DataColumn("BuildSec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBuildSec);
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
            }
            
            /// <summary>
            /// NewRow calls NewRowFromBuilder, so the cast holds. The row is detached until it is
            /// passed to AddDoublesRow. Example: a new row with VAL set to 2.5 reads back 2.5 from
            /// VAL, while reading Extra throws StrongTypingException because IsExtraNull is still
            /// true.
            /// </summary>
            public DoublesRow NewDoublesRow() {
                return ((DoublesRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this whenever it creates a row, so every row of this table is a
            /// DoublesRow. The casts in the indexer and in the event overrides rely on this.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DoublesRow(builder);
            }
            
            /// <summary>
            /// Reports the same row type that NewRowFromBuilder creates, so the base table's row
            /// handling matches it.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(DoublesRow);
            }
            
            /// <summary>
            /// The base handler runs first, so the untyped RowChanged event fires before the typed
            /// one. The typed event argument is built only when a handler is attached.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.DoublesRowChanged != null)) {
                    this.DoublesRowChanged(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Fires before the change is committed, so handlers see the action about to be
            /// applied.
            /// </summary>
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
            
            /// <summary>
            /// Fires before the row is marked deleted, so handlers can still read its current
            /// values.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.DoublesRowDeleting != null)) {
                    this.DoublesRowDeleting(this, new DoublesRowChangeEvent(((DoublesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the table entirely, whereas DataRow.Delete would
            /// only mark it Deleted, so no pending deletion is left for change tracking. The row
            /// must belong to this table.
            /// </summary>
            public void RemoveDoublesRow(DoublesRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DoublesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cast once so that each property reaches the typed column fields
            /// without casting Table on every access.
            /// </summary>
            private DoublesDataTable tableDoubles;
            
            /// <summary>
            /// Only the table's NewRowFromBuilder creates these rows. The builder binds the row to
            /// its table, so Table is already set when the field is assigned.
            /// </summary>
            internal DoublesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDoubles = ((DoublesDataTable)(this.Table));
            }
            
            /// <summary>
            /// A DBNull cell makes the cast throw InvalidCastException, which is rethrown as
            /// StrongTypingException with the original error as the inner exception. Strings follow
            /// the same rule, so an empty Name cell never comes back as null; call IsNameNull first
            /// when the cell may be empty.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDoubles.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// The column is typed double, so the stored value unboxes directly. The setter goes
            /// through the DataRow indexer, which raises RowChanging and RowChanged when the row is
            /// attached and not inside an edit.
            /// </summary>
            public double VAL {
                get {
                    try {
                        return ((double)(this[this.tableDoubles.VALColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte VAL in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.VALColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the same rule as VAL: until a number is stored, reading Extra throws instead
            /// of returning 0.
            /// </summary>
            public double Extra {
                get {
                    try {
                        return ((double)(this[this.tableDoubles.ExtraColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Extra in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.ExtraColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull StryID throws StrongTypingException rather than reading as 0, so a missing
            /// id cannot be mistaken for the value 0.
            /// </summary>
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableDoubles.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableDoubles.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.BSecIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableDoubles.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableDoubles.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.BuildSecColumn] = value;
                }
            }
            
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableDoubles.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle Doubles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableDoubles.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Checks whether the cell holds DBNull. Each Is...Null method here pairs with a
            /// Set...Null method that stores DBNull.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableDoubles.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableDoubles.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsVALNull() {
                return this.IsNull(this.tableDoubles.VALColumn);
            }
            
            /// <summary>
            /// Through these typed members, this is the only way to clear a double cell. After the
            /// call, VAL reads throw until a number is set again.
            /// </summary>
            public void SetVALNull() {
                this[this.tableDoubles.VALColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsExtraNull() {
                return this.IsNull(this.tableDoubles.ExtraColumn);
            }
            
            public void SetExtraNull() {
                this[this.tableDoubles.ExtraColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableDoubles.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableDoubles.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableDoubles.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableDoubles.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableDoubles.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableDoubles.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableDoubles.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableDoubles.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableDoubles.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableDoubles.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DoublesRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds the row and the DataRowAction (for example Add, Change or Delete) passed to
            /// the typed events. Both values are fixed in the constructor and only exposed through
            /// getters.
            /// </summary>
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
