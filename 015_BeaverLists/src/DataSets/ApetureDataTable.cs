/*
 * Defines the typed Apeture table nested in Timbers, its row type and the event arguments it
 * raises. The parameterless constructor builds 22 columns in InitClass and caches each DataColumn
 * in a field. DataTable.NewRow then creates ApetureRow objects through NewRowFromBuilder, and each
 * row reads and writes its values through those cached columns. Clone calls InitVars to rebind the
 * fields by column name, and tables made by the internal constructor need InitVars once their
 * columns exist. Typed Changing, Changed, Deleting and Deleted events fire after the matching base
 * DataTable events, wrapping the row and action in ApetureRowChangeEvent.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ApetureDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field holds the DataColumn that the row accessors index with; InitClass
            /// sets the fields when it creates the columns, and InitVars sets them when the columns
            /// already exist. A field left null makes the matching row accessor fail. PosNum is
            /// added first, so in a table built by InitClass its ordinal is 0.
            /// </summary>
            private global::System.Data.DataColumn columnPosNum;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnLength;
            
            private global::System.Data.DataColumn columnWidth;
            
            private global::System.Data.DataColumn columnHeight;
            
            /// <summary>
            /// Outside is the only bool column; the others are int, double or string, as InitClass
            /// sets them.
            /// </summary>
            private global::System.Data.DataColumn columnOutside;
            
            private global::System.Data.DataColumn columnWinArea;
            
            private global::System.Data.DataColumn columnDoorArea;
            
            private global::System.Data.DataColumn columnFreeOpenArea;
            
            private global::System.Data.DataColumn columnWinFlash;
            
            private global::System.Data.DataColumn columnDoorFlash;
            
            private global::System.Data.DataColumn columnAreaWall;
            
            private global::System.Data.DataColumn columnSubstractArea;
            
            private global::System.Data.DataColumn columnInsSqmWall;
            
            private global::System.Data.DataColumn columnInsVolWall;
            
            private global::System.Data.DataColumn columnWallNum;
            
            /// <summary>
            /// WallID, StryID and BSecID are plain int columns; InitClass adds no key, unique or
            /// foreign-key constraint, so this table does not check that these numbers are unique
            /// or exist elsewhere.
            /// </summary>
            private global::System.Data.DataColumn columnWallID;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            /// <summary>
            /// TreeID is the last column added, so its ordinal is 21 in a table built by InitClass.
            /// </summary>
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Raised from OnRowChanging after the base RowChanging event; an exception from a
            /// handler propagates out of the row operation that triggered it.
            /// </summary>
            public event ApetureRowChangeEventHandler ApetureRowChanging;
            
            /// <summary>
            /// Raised from OnRowChanged once the change is applied; the event's Action tells
            /// whether it was an Add, Change, Commit or other DataRowAction.
            /// </summary>
            public event ApetureRowChangeEventHandler ApetureRowChanged;
            
            /// <summary>
            /// Raised from OnRowDeleting, before the row is marked deleted, so its values can still
            /// be read in a handler.
            /// </summary>
            public event ApetureRowChangeEventHandler ApetureRowDeleting;
            
            /// <summary>
            /// Raised from OnRowDeleted after the base RowDeleted event, with the same row and
            /// action.
            /// </summary>
            public event ApetureRowChangeEventHandler ApetureRowDeleted;
            
            /// <summary>
            /// Sets the table name Apeture, then builds the columns between BeginInit and EndInit,
            /// which put the table into initialization mode around InitClass and take it out again.
            /// </summary>
            public ApetureDataTable() {
                // DataSet lookups by table name and WriteXml use this name, so a row is written as
                // an Apeture element.
                this.TableName = "Apeture";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies the name, the minimum capacity, and case sensitivity and locale only where
            /// the source table differs from its DataSet, so otherwise those settings follow the
            /// DataSet the table belongs to. The source table must belong to a DataSet, because
            /// table.DataSet is read without a null check. No columns are created and no column
            /// fields set here.
            /// </summary>
            internal ApetureDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Cultures are compared by their names, so two CultureInfo objects named de-DE
                // count as equal and the locale is not copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // Only the preallocation hint is copied; no rows are taken over.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Exposes the cached column so callers can index rows, check IsNull or bind without
            /// repeating the column name.
            /// </summary>
            public global::System.Data.DataColumn PosNumColumn {
                get {
                    return this.columnPosNum;
                }
            }
            
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn LengthColumn {
                get {
                    return this.columnLength;
                }
            }
            
            public global::System.Data.DataColumn WidthColumn {
                get {
                    return this.columnWidth;
                }
            }
            
            public global::System.Data.DataColumn HeightColumn {
                get {
                    return this.columnHeight;
                }
            }
            
            public global::System.Data.DataColumn OutsideColumn {
                get {
                    return this.columnOutside;
                }
            }
            
            public global::System.Data.DataColumn WinAreaColumn {
                get {
                    return this.columnWinArea;
                }
            }
            
            public global::System.Data.DataColumn DoorAreaColumn {
                get {
                    return this.columnDoorArea;
                }
            }
            
            public global::System.Data.DataColumn FreeOpenAreaColumn {
                get {
                    return this.columnFreeOpenArea;
                }
            }
            
            public global::System.Data.DataColumn WinFlashColumn {
                get {
                    return this.columnWinFlash;
                }
            }
            
            public global::System.Data.DataColumn DoorFlashColumn {
                get {
                    return this.columnDoorFlash;
                }
            }
            
            public global::System.Data.DataColumn AreaWallColumn {
                get {
                    return this.columnAreaWall;
                }
            }
            
            public global::System.Data.DataColumn SubstractAreaColumn {
                get {
                    return this.columnSubstractArea;
                }
            }
            
            public global::System.Data.DataColumn InsSqmWallColumn {
                get {
                    return this.columnInsSqmWall;
                }
            }
            
            public global::System.Data.DataColumn InsVolWallColumn {
                get {
                    return this.columnInsVolWall;
                }
            }
            
            public global::System.Data.DataColumn WallNumColumn {
                get {
                    return this.columnWallNum;
                }
            }
            
            public global::System.Data.DataColumn WallIDColumn {
                get {
                    return this.columnWallID;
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
            
            /// <summary>
            /// Like every column property, this returns null on a table built by the internal
            /// constructor until InitVars has run.
            /// </summary>
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Equals Rows.Count, which still includes rows marked deleted until AcceptChanges;
            /// Browsable(false) hides the property from designers and property grids.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds for rows this table created, since NewRowFromBuilder makes each of
            /// them an ApetureRow; an index outside 0 to Count-1 throws from Rows, so index 5 fails
            /// in a table of 5 rows.
            /// </summary>
            public ApetureRow this[int index] {
                get {
                    return ((ApetureRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row must come from this table's NewApetureRow and not already be in Rows, or
            /// Rows.Add throws; adding raises the Changing and Changed events with action Add.
            /// </summary>
            public void AddApetureRow(ApetureRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates the rows as object, including rows in Deleted state; callers cast each to
            /// ApetureRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone produces the copy through CreateInstance and gives it this table's
            /// schema; InitVars then points the copy's column fields at the columns the copy holds,
            /// by name. Rows are not copied.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                // The cast holds because CreateInstance returns an ApetureDataTable.
                ApetureDataTable cln = ((ApetureDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Lets base Clone and Copy produce an ApetureDataTable instead of a plain DataTable,
            /// so Clone can cast the result back.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new ApetureDataTable();
            }
            
            /// <summary>
            /// Looks up each column by name; Columns gives null for a name that is missing, which
            /// leaves that field null instead of failing here. The names must match those used in
            /// InitClass.
            /// </summary>
            internal void InitVars() {
                this.columnPosNum = base.Columns["PosNum"];
                this.columnName = base.Columns["Name"];
                this.columnLength = base.Columns["Length"];
                this.columnWidth = base.Columns["Width"];
                this.columnHeight = base.Columns["Height"];
                this.columnOutside = base.Columns["Outside"];
                this.columnWinArea = base.Columns["WinArea"];
                this.columnDoorArea = base.Columns["DoorArea"];
                this.columnFreeOpenArea = base.Columns["FreeOpenArea"];
                this.columnWinFlash = base.Columns["WinFlash"];
                this.columnDoorFlash = base.Columns["DoorFlash"];
                this.columnAreaWall = base.Columns["AreaWall"];
                this.columnSubstractArea = base.Columns["SubstractArea"];
                this.columnInsSqmWall = base.Columns["InsSqmWall"];
                this.columnInsVolWall = base.Columns["InsVolWall"];
                this.columnWallNum = base.Columns["WallNum"];
                this.columnWallID = base.Columns["WallID"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// Adds the 22 columns in a fixed order, which sets their ordinals, for example PosNum
            /// 0, Name 1, Length 2 and TreeID 21. Each has no expression and MappingType.Attribute,
            /// so WriteXml writes each non-null value as an attribute of the row element. Columns
            /// allow DBNull and default to it, so a new row starts with every value DBNull.
            /// </summary>
            private void InitClass() {
                this.columnPosNum = new global::System.Data.DataColumn("PosNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosNum);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnLength = new global::System.Data.DataColumn("Length", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLength);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidth);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeight);
                this.columnOutside = new global::System.Data.DataColumn("Outside", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOutside);
                this.columnWinArea = new global::System.Data.DataColumn("WinArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWinArea);
                this.columnDoorArea = new global::System.Data.DataColumn("DoorArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnDoorArea);
                this.columnFreeOpenArea = new global::System.Data.DataColumn("FreeOpenArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFreeOpenArea);
                this.columnWinFlash = new global::System.Data.DataColumn("WinFlash", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWinFlash);
                this.columnDoorFlash = new global::System.Data.DataColumn("DoorFlash", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnDoorFlash);
                this.columnAreaWall = new global::System.Data.DataColumn("AreaWall", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaWall);
                this.columnSubstractArea = new global::System.Data.DataColumn("SubstractArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSubstractArea);
                this.columnInsSqmWall = new global::System.Data.DataColumn("InsSqmWall", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsSqmWall);
                this.columnInsVolWall = new global::System.Data.DataColumn("InsVolWall", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsVolWall);
                this.columnWallNum = new global::System.Data.DataColumn("WallNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallNum);
                this.columnWallID = new global::System.Data.DataColumn("WallID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallID);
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
            /// Creates a detached row with this table's columns; it is not in Rows until
            /// AddApetureRow. Because every value starts as DBNull, the typed getters throw until
            /// each column is set.
            /// </summary>
            public ApetureRow NewApetureRow() {
                // NewRow builds the row through NewRowFromBuilder, so the cast holds.
                return ((ApetureRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this for every row it creates, including rows from Rows.Add with a
            /// value array, which is how every row of this table becomes an ApetureRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ApetureRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row type to use when it creates arrays of rows.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ApetureRow);
            }
            
            /// <summary>
            /// Calls base first, so plain RowChanged handlers run before ApetureRowChanged; the
            /// typed event is raised only when it has subscribers.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ApetureRowChanged != null)) {
                    // e.Row is cast to ApetureRow, which holds for rows this table created.
                    this.ApetureRowChanged(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same order for the changing step: base RowChanging handlers run first, then
            /// ApetureRowChanging with the row and the pending action.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ApetureRowChanging != null)) {
                    this.ApetureRowChanging(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Base RowDeleted handlers run before ApetureRowDeleted; both see the row after it has
            /// been marked deleted.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ApetureRowDeleted != null)) {
                    this.ApetureRowDeleted(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Base RowDeleting handlers run before ApetureRowDeleting, while the row's values can
            /// still be read.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ApetureRowDeleting != null)) {
                    this.ApetureRowDeleting(this, new ApetureRowChangeEvent(((ApetureRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes and accepts at once, so the row leaves Rows immediately and no
            /// Deleted-state row is left for GetChanges; calling the row's Delete instead keeps the
            /// deletion pending.
            /// </summary>
            public void RemoveApetureRow(ApetureRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ApetureRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cast once so that each accessor reaches the cached column fields
            /// without casting Table again.
            /// </summary>
            private ApetureDataTable tableApeture;
            
            /// <summary>
            /// Rows are created only through NewRowFromBuilder, and a DataRow keeps the same Table,
            /// so the reference cached here stays valid for the row's life.
            /// </summary>
            internal ApetureRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableApeture = ((ApetureDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reading DBNull makes the int cast throw InvalidCastException, which is rethrown as
            /// StrongTypingException; for example, a fresh NewApetureRow throws here until PosNum
            /// is set, so optional values need IsPosNumNull first.
            /// </summary>
            public int PosNum {
                get {
                    try {
                        return ((int)(this[this.tableApeture.PosNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original InvalidCastException is kept as InnerException, and the
                        // message names the column and the table.
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte PosNum in Tabelle Apeture ist DBNull.", e);
                    }
                }
                // Assigning goes through the DataRow indexer, which converts the value to the
                // column type and, for a row already in the table, raises the Changing and Changed
                // events.
                set {
                    this[this.tableApeture.PosNumColumn] = value;
                }
            }
            
            /// <summary>
            /// A string column still throws on DBNull instead of returning null, because casting
            /// DBNull to string is an invalid cast.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableApeture.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// The column stores doubles, so this cast fails only when the cell holds DBNull; the
            /// same holds for the other 11 double properties.
            /// </summary>
            public double Length {
                get {
                    try {
                        return ((double)(this[this.tableApeture.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Length in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.LengthColumn] = value;
                }
            }
            
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tableApeture.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Width in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.WidthColumn] = value;
                }
            }
            
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tableApeture.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Height in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.HeightColumn] = value;
                }
            }
            
            /// <summary>
            /// The only bool property; with no default value, the cell stays DBNull rather than
            /// false until set, so reading it on a new row throws.
            /// </summary>
            public bool Outside {
                get {
                    try {
                        return ((bool)(this[this.tableApeture.OutsideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Outside in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.OutsideColumn] = value;
                }
            }
            
            public double WinArea {
                get {
                    try {
                        return ((double)(this[this.tableApeture.WinAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WinArea in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.WinAreaColumn] = value;
                }
            }
            
            public double DoorArea {
                get {
                    try {
                        return ((double)(this[this.tableApeture.DoorAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte DoorArea in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.DoorAreaColumn] = value;
                }
            }
            
            public double FreeOpenArea {
                get {
                    try {
                        return ((double)(this[this.tableApeture.FreeOpenAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte FreeOpenArea in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.FreeOpenAreaColumn] = value;
                }
            }
            
            public double WinFlash {
                get {
                    try {
                        return ((double)(this[this.tableApeture.WinFlashColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WinFlash in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.WinFlashColumn] = value;
                }
            }
            
            public double DoorFlash {
                get {
                    try {
                        return ((double)(this[this.tableApeture.DoorFlashColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte DoorFlash in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.DoorFlashColumn] = value;
                }
            }
            
            public double AreaWall {
                get {
                    try {
                        return ((double)(this[this.tableApeture.AreaWallColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AreaWall in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.AreaWallColumn] = value;
                }
            }
            
            public double SubstractArea {
                get {
                    try {
                        return ((double)(this[this.tableApeture.SubstractAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte SubstractArea in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.SubstractAreaColumn] = value;
                }
            }
            
            public double InsSqmWall {
                get {
                    try {
                        return ((double)(this[this.tableApeture.InsSqmWallColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte InsSqmWall in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.InsSqmWallColumn] = value;
                }
            }
            
            public double InsVolWall {
                get {
                    try {
                        return ((double)(this[this.tableApeture.InsVolWallColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte InsVolWall in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.InsVolWallColumn] = value;
                }
            }
            
            public int WallNum {
                get {
                    try {
                        return ((int)(this[this.tableApeture.WallNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WallNum in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.WallNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Assigning any int is accepted, since the table holds no constraint on this column.
            /// </summary>
            public int WallID {
                get {
                    try {
                        return ((int)(this[this.tableApeture.WallIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WallID in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.WallIDColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableApeture.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableApeture.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.BSecIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Storey and BuildSec are strings set independently of the numeric StryID and BSecID;
            /// the table does not relate the name columns to the id columns.
            /// </summary>
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableApeture.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableApeture.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.BuildSecColumn] = value;
                }
            }
            
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableApeture.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle Apeture ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableApeture.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Each Is…Null method checks the row's current value for DBNull; calling it before the
            /// getter is how optional columns are read without StrongTypingException.
            /// </summary>
            public bool IsPosNumNull() {
                return this.IsNull(this.tableApeture.PosNumColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value; storing it is how a cell goes back to null, since
            /// the int, double and bool setters cannot take null.
            /// </summary>
            public void SetPosNumNull() {
                this[this.tableApeture.PosNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableApeture.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableApeture.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLengthNull() {
                return this.IsNull(this.tableApeture.LengthColumn);
            }
            
            public void SetLengthNull() {
                this[this.tableApeture.LengthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWidthNull() {
                return this.IsNull(this.tableApeture.WidthColumn);
            }
            
            public void SetWidthNull() {
                this[this.tableApeture.WidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHeightNull() {
                return this.IsNull(this.tableApeture.HeightColumn);
            }
            
            public void SetHeightNull() {
                this[this.tableApeture.HeightColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// For Outside, the null check is what tells an unset flag apart from false.
            /// </summary>
            public bool IsOutsideNull() {
                return this.IsNull(this.tableApeture.OutsideColumn);
            }
            
            public void SetOutsideNull() {
                this[this.tableApeture.OutsideColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWinAreaNull() {
                return this.IsNull(this.tableApeture.WinAreaColumn);
            }
            
            public void SetWinAreaNull() {
                this[this.tableApeture.WinAreaColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsDoorAreaNull() {
                return this.IsNull(this.tableApeture.DoorAreaColumn);
            }
            
            public void SetDoorAreaNull() {
                this[this.tableApeture.DoorAreaColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsFreeOpenAreaNull() {
                return this.IsNull(this.tableApeture.FreeOpenAreaColumn);
            }
            
            public void SetFreeOpenAreaNull() {
                this[this.tableApeture.FreeOpenAreaColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWinFlashNull() {
                return this.IsNull(this.tableApeture.WinFlashColumn);
            }
            
            public void SetWinFlashNull() {
                this[this.tableApeture.WinFlashColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsDoorFlashNull() {
                return this.IsNull(this.tableApeture.DoorFlashColumn);
            }
            
            public void SetDoorFlashNull() {
                this[this.tableApeture.DoorFlashColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAreaWallNull() {
                return this.IsNull(this.tableApeture.AreaWallColumn);
            }
            
            public void SetAreaWallNull() {
                this[this.tableApeture.AreaWallColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSubstractAreaNull() {
                return this.IsNull(this.tableApeture.SubstractAreaColumn);
            }
            
            public void SetSubstractAreaNull() {
                this[this.tableApeture.SubstractAreaColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsSqmWallNull() {
                return this.IsNull(this.tableApeture.InsSqmWallColumn);
            }
            
            public void SetInsSqmWallNull() {
                this[this.tableApeture.InsSqmWallColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsVolWallNull() {
                return this.IsNull(this.tableApeture.InsVolWallColumn);
            }
            
            public void SetInsVolWallNull() {
                this[this.tableApeture.InsVolWallColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallNumNull() {
                return this.IsNull(this.tableApeture.WallNumColumn);
            }
            
            public void SetWallNumNull() {
                this[this.tableApeture.WallNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallIDNull() {
                return this.IsNull(this.tableApeture.WallIDColumn);
            }
            
            public void SetWallIDNull() {
                this[this.tableApeture.WallIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableApeture.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableApeture.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableApeture.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableApeture.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableApeture.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableApeture.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableApeture.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableApeture.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableApeture.TreeIDColumn);
            }
            
            /// <summary>
            /// Setting a cell to DBNull raises the same Changing and Changed events as any other
            /// assignment on a row in the table.
            /// </summary>
            public void SetTreeIDNull() {
                this[this.tableApeture.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ApetureRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Row and action are fixed at construction and exposed read-only, so every handler of
            /// one event sees the same pair.
            /// </summary>
            private ApetureRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Built by the table's On… overrides from the row, cast to ApetureRow, and the action
            /// of the base event args.
            /// </summary>
            public ApetureRowChangeEvent(ApetureRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// In ApetureRowDeleted the row has already been marked deleted when read from here.
            /// </summary>
            public ApetureRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Gives the kind of change, for example Add after AddApetureRow and Delete for the two
            /// deletion events.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
