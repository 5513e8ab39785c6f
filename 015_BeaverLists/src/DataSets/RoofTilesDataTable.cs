/*
 * Defines a typed table of roof-tile entries, its typed row class and an event-argument class for
 * row changes, all nested in the Timbers class. The table builds ten columns in a fixed order in
 * InitClass and keeps each one in a field, so the row's typed properties can read and write cells
 * through them. Rows are created through the base NewRow, which calls NewRowFromBuilder, so every
 * row the table makes is a RoofTilesRow that caches its owning table. Row change and delete
 * notifications from the base class are passed on to typed events that carry a
 * RoofTilesRowChangeEvent.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RoofTilesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// InitClass fills each column field when the table is built with the public
            /// constructor, and InitVars fills them again by name after cloning. The ...Column
            /// accessors and every row property read these fields, so a field left null makes row
            /// access to that column fail.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnRoofTileName;
            
            private global::System.Data.DataColumn columnAmount;
            
            private global::System.Data.DataColumn columnRidge;
            
            private global::System.Data.DataColumn columnHip;
            
            private global::System.Data.DataColumn columnRemark;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecName;
            
            private global::System.Data.DataColumn columnStryName;
            
            /// <summary>
            /// The four typed events are raised after the base handlers for the matching
            /// notification, and only when a handler is attached.
            /// </summary>
            public event RoofTilesRowChangeEventHandler RoofTilesRowChanging;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowChanged;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowDeleting;
            
            public event RoofTilesRowChangeEventHandler RoofTilesRowDeleted;
            
            /// <summary>
            /// The name is set before InitClass, so the table is called "RoofTiles". BeginInit and
            /// EndInit bracket the column setup so the table treats it as one initialization step.
            /// </summary>
            public RoofTilesDataTable() {
                this.TableName = "RoofTiles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings from another table, not its columns or rows.
            /// InitClass is not called, so the column fields stay null until InitVars binds them to
            /// columns added later by name. The passed table must belong to a DataSet, because its
            /// DataSet is read for the comparisons below.
            /// </summary>
            internal RoofTilesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive is set only where the source table differs from its DataSet, so a
                // setting that matches the DataSet is left unset here.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names, so two culture objects for the same
                // culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The column accessors return the fields as they stand. After the internal constructor
            /// and before InitVars, they return null.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn RoofTileNameColumn {
                get {
                    return this.columnRoofTileName;
                }
            }
            
            public global::System.Data.DataColumn AmountColumn {
                get {
                    return this.columnAmount;
                }
            }
            
            public global::System.Data.DataColumn RidgeColumn {
                get {
                    return this.columnRidge;
                }
            }
            
            public global::System.Data.DataColumn HipColumn {
                get {
                    return this.columnHip;
                }
            }
            
            public global::System.Data.DataColumn RemarkColumn {
                get {
                    return this.columnRemark;
                }
            }
            
            public global::System.Data.DataColumn BSecIDColumn {
                get {
                    return this.columnBSecID;
                }
            }
            
            public global::System.Data.DataColumn StryIDColumn {
                get {
                    return this.columnStryID;
                }
            }
            
            public global::System.Data.DataColumn BSecNameColumn {
                get {
                    return this.columnBSecName;
                }
            }
            
            public global::System.Data.DataColumn StryNameColumn {
                get {
                    return this.columnStryName;
                }
            }
            
            /// <summary>
            /// Browsable(false) hides this from designer property grids. It counts every entry in
            /// Rows, including rows marked as deleted but not yet accepted.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the base row at that position. An index outside 0 to Count - 1 fails in Rows
            /// before the cast. The cast holds because NewRowFromBuilder only makes RoofTilesRow
            /// objects.
            /// </summary>
            public RoofTilesRow this[int index] {
                get {
                    return ((RoofTilesRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row should come from NewRoofTilesRow on this table. Rows.Add throws if the row
            /// already belongs to a table.
            /// </summary>
            public void AddRoofTilesRow(RoofTilesRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds a row with NewRow and fills every cell at once through ItemArray, whose order
            /// must match the column order in InitClass. For example, AddRoofTilesRow("R1",
            /// "Plain", 120, 8.5, 3.2, "", 4, 2, "North", "Ground") stores 120 in Amount, 8.5 in
            /// Ridge and 4 in BSecID. Swapping Ridge and Hip in InitClass would silently swap those
            /// values here too. The row is added before it is returned, so the caller gets a row
            /// already in the table.
            /// </summary>
            public RoofTilesRow AddRoofTilesRow(string Name, string RoofTileName, int Amount, double Ridge, double Hip, string Remark, int BSecID, int StryID, string BSecName, string StryName) {
                RoofTilesRow rowRoofTilesRow = ((RoofTilesRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Name,
                        RoofTileName,
                        Amount,
                        Ridge,
                        Hip,
                        Remark,
                        BSecID,
                        StryID,
                        BSecName,
                        StryName};
                rowRoofTilesRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowRoofTilesRow);
                return rowRoofTilesRow;
            }
            
            /// <summary>
            /// DataTable is not enumerable by itself, so this is what lets foreach run over the
            /// table. Items come back as object and must be cast to RoofTilesRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema, without rows, into a table made by CreateInstance.
            /// InitVars then rebinds the column fields by name, so the clone's accessors point at
            /// the clone's own columns and not at this table's.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                RoofTilesDataTable cln = ((RoofTilesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets the base class create copies of the right type. The new table runs InitClass,
            /// so it starts with the ten columns.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new RoofTilesDataTable();
            }
            
            /// <summary>
            /// Looks each column up by name. A name missing from Columns yields null for that field
            /// rather than an error, so renaming a column in InitClass requires the same name here.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnRoofTileName = base.Columns["RoofTileName"];
                this.columnAmount = base.Columns["Amount"];
                this.columnRidge = base.Columns["Ridge"];
                this.columnHip = base.Columns["Hip"];
                this.columnRemark = base.Columns["Remark"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecName = base.Columns["BSecName"];
                this.columnStryName = base.Columns["StryName"];
            }
            
            /// <summary>
            /// Builds the columns in the order that AddRoofTilesRow's ItemArray relies on. No
            /// default value is given, so every cell of a new row starts as DBNull. Each column is
            /// written as an XML attribute when the table is serialized to XML.
            /// </summary>
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnRoofTileName = new global::System.Data.DataColumn("RoofTileName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRoofTileName);
                this.columnAmount = new global::System.Data.DataColumn("Amount", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAmount);
                this.columnRidge = new global::System.Data.DataColumn("Ridge", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRidge);
                this.columnHip = new global::System.Data.DataColumn("Hip", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHip);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRemark);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecName = new global::System.Data.DataColumn("BSecName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecName);
                this.columnStryName = new global::System.Data.DataColumn("StryName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryName);
            }
            
            /// <summary>
            /// Returns a detached row with every cell DBNull. It joins the table only when passed
            /// to AddRoofTilesRow(row).
            /// </summary>
            public RoofTilesRow NewRoofTilesRow() {
                return ((RoofTilesRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base NewRow calls this, which is how every row created by this table becomes a
            /// RoofTilesRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RoofTilesRow(builder);
            }
            
            /// <summary>
            /// Tells the base class which row type this table holds.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(RoofTilesRow);
            }
            
            /// <summary>
            /// base.OnRowChanged runs first, so untyped RowChanged handlers fire before the typed
            /// event. e.Action tells handlers whether the row was added, changed, committed or
            /// otherwise acted on.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.RoofTilesRowChanged != null)) {
                    this.RoofTilesRowChanged(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Uses the same order for the changing notification, which comes before the change is
            /// applied. A handler that throws here stops the change.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.RoofTilesRowChanging != null)) {
                    this.RoofTilesRowChanging(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after the row is marked deleted. Reading its typed properties at this point
            /// throws, because a deleted row has no current values, and that exception is not the
            /// InvalidCastException the getters wrap.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.RoofTilesRowDeleted != null)) {
                    this.RoofTilesRowDeleted(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the delete takes effect, while the row's current values can still be
            /// read.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.RoofTilesRowDeleting != null)) {
                    this.RoofTilesRowDeleting(this, new RoofTilesRowChangeEvent(((RoofTilesRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the collection at once instead of leaving it marked
            /// Deleted, as DataRow.Delete does. As a result, no pending deletion remains for a
            /// later update to send.
            /// </summary>
            public void RemoveRoofTilesRow(RoofTilesRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RoofTilesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Caches the owning table, which every property reads to find its column. It is set
            /// once, in the constructor.
            /// </summary>
            private RoofTilesDataTable tableRoofTiles;
            
            /// <summary>
            /// Only the table's NewRowFromBuilder creates rows, so the cast of Table to
            /// RoofTilesDataTable holds.
            /// </summary>
            internal RoofTilesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRoofTiles = ((RoofTilesDataTable)(this.Table));
            }
            
            /// <summary>
            /// A DBNull cell cannot be cast to string, so the getter turns that
            /// InvalidCastException into a StrongTypingException. Callers should test IsNameNull
            /// first. The setter writes through the DataRow indexer, so the table's changing and
            /// changed events fire for it.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableRoofTiles.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.NameColumn] = value;
                }
            }
            
            public string RoofTileName {
                get {
                    try {
                        return ((string)(this[this.tableRoofTiles.RoofTileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte RoofTileName in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.RoofTileNameColumn] = value;
                }
            }
            
            /// <summary>
            /// The getter unboxes the cell to int. A row from NewRoofTilesRow read before Amount is
            /// set throws StrongTypingException, because its cell still holds DBNull.
            /// </summary>
            public int Amount {
                get {
                    try {
                        return ((int)(this[this.tableRoofTiles.AmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Amount in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.AmountColumn] = value;
                }
            }
            
            /// <summary>
            /// Ridge and Hip are stored as double and follow the same DBNull rule. Check
            /// IsRidgeNull or IsHipNull before reading a row that may lack them.
            /// </summary>
            public double Ridge {
                get {
                    try {
                        return ((double)(this[this.tableRoofTiles.RidgeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Ridge in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.RidgeColumn] = value;
                }
            }
            
            public double Hip {
                get {
                    try {
                        return ((double)(this[this.tableRoofTiles.HipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Hip in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.HipColumn] = value;
                }
            }
            
            /// <summary>
            /// An empty string is a value and reads back normally; only DBNull throws.
            /// </summary>
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableRoofTiles.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Remark in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.RemarkColumn] = value;
                }
            }
            
            /// <summary>
            /// BSecName and StryName are separate cells, and this code does not keep them in step
            /// with BSecID and StryID.
            /// </summary>
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableRoofTiles.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.BSecIDColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableRoofTiles.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.StryIDColumn] = value;
                }
            }
            
            public string BSecName {
                get {
                    try {
                        return ((string)(this[this.tableRoofTiles.BSecNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecName in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.BSecNameColumn] = value;
                }
            }
            
            public string StryName {
                get {
                    try {
                        return ((string)(this[this.tableRoofTiles.StryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryName in Tabelle RoofTiles ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableRoofTiles.StryNameColumn] = value;
                }
            }
            
            /// <summary>
            /// IsNull checks the row's current value for DBNull. This is the test to make before
            /// reading Name.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableRoofTiles.NameColumn);
            }
            
            /// <summary>
            /// Writes DBNull into the cell. After that, the Name getter throws until a value is set
            /// again.
            /// </summary>
            public void SetNameNull() {
                this[this.tableRoofTiles.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRoofTileNameNull() {
                return this.IsNull(this.tableRoofTiles.RoofTileNameColumn);
            }
            
            public void SetRoofTileNameNull() {
                this[this.tableRoofTiles.RoofTileNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Amount has no null form as an int, so this check is the only way to tell an unset
            /// amount from a stored one.
            /// </summary>
            public bool IsAmountNull() {
                return this.IsNull(this.tableRoofTiles.AmountColumn);
            }
            
            /// <summary>
            /// After this call, reading Amount throws StrongTypingException rather than returning
            /// zero.
            /// </summary>
            public void SetAmountNull() {
                this[this.tableRoofTiles.AmountColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRidgeNull() {
                return this.IsNull(this.tableRoofTiles.RidgeColumn);
            }
            
            /// <summary>
            /// Clears Ridge to DBNull, which is distinct from a stored 0.0.
            /// </summary>
            public void SetRidgeNull() {
                this[this.tableRoofTiles.RidgeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHipNull() {
                return this.IsNull(this.tableRoofTiles.HipColumn);
            }
            
            public void SetHipNull() {
                this[this.tableRoofTiles.HipColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRemarkNull() {
                return this.IsNull(this.tableRoofTiles.RemarkColumn);
            }
            
            public void SetRemarkNull() {
                this[this.tableRoofTiles.RemarkColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableRoofTiles.BSecIDColumn);
            }
            
            /// <summary>
            /// Clears BSecID to DBNull. The BSecName cell is left as it was.
            /// </summary>
            public void SetBSecIDNull() {
                this[this.tableRoofTiles.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableRoofTiles.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableRoofTiles.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecNameNull() {
                return this.IsNull(this.tableRoofTiles.BSecNameColumn);
            }
            
            public void SetBSecNameNull() {
                this[this.tableRoofTiles.BSecNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryNameNull() {
                return this.IsNull(this.tableRoofTiles.StryNameColumn);
            }
            
            /// <summary>
            /// This is the same clear operation for StryName, the last of the ten columns.
            /// </summary>
            public void SetStryNameNull() {
                this[this.tableRoofTiles.StryNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class RoofTilesRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds the row and action given at construction. Neither can change afterward.
            /// </summary>
            private RoofTilesRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// The table's four On... overrides build this from the base event arguments, passing
            /// the typed row the notification concerns.
            /// </summary>
            public RoofTilesRowChangeEvent(RoofTilesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public RoofTilesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Holds the base DataRowAction, such as Add for a new row or Delete for a removal, so
            /// one handler can tell the cases apart.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
