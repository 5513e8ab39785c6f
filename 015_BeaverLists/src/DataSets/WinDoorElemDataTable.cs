/*
 * Defines a WinDoorElem table of fourteen columns, its row class with typed properties and null
 * helpers, and the event-argument class for its row events. The constructor's InitClass creates
 * the columns and keeps each one in a field. Clone re-reads those fields by column name through
 * InitVars so that they point at the copy's columns. WinDoorElemRow caches its table and reads and
 * writes every property through those column fields, so an unbound field breaks the matching
 * property. DataTable row notifications are passed on to four typed events, each carrying the row
 * and action.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WinDoorElemDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// These fields are set by InitClass for a new table and by InitVars after Clone. The
            /// public ...Column properties and all row accessors use them instead of looking
            /// columns up by name.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnTyp;
            
            private global::System.Data.DataColumn columnisWin;
            
            private global::System.Data.DataColumn columnOutSide;
            
            private global::System.Data.DataColumn columnWidth;
            
            private global::System.Data.DataColumn columnHeight;
            
            private global::System.Data.DataColumn columnSil;
            
            private global::System.Data.DataColumn columnCnt;
            
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Typed counterparts of the four DataTable row notifications. Each is raised after the
            /// base notification and only when it has subscribers.
            /// </summary>
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowChanging;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowChanged;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowDeleting;
            
            public event WinDoorElemRowChangeEventHandler WinDoorElemRowDeleted;
            
            /// <summary>
            /// TableName is set before the schema is built, and InitClass runs between BeginInit
            /// and EndInit, so all fourteen columns are added during the table's initialization.
            /// </summary>
            public WinDoorElemDataTable() {
                this.TableName = "WinDoorElem";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only the name, case sensitivity, locale and minimum capacity of another
            /// table. No columns are created and InitClass is not called, so every column field
            /// stays null in this constructor.
            /// </summary>
            internal WinDoorElemDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // The source table must belong to a DataSet, because its values are compared with
                // the DataSet's. Settings equal to the DataSet's are not copied, so the table
                // keeps inheriting them; locales are compared by culture name.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The column properties return the column objects themselves, so callers can use them
            /// as row indexer keys instead of name strings. After InitVars, a property returns null
            /// for a column missing from the table.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn TypColumn {
                get {
                    return this.columnTyp;
                }
            }
            
            public global::System.Data.DataColumn isWinColumn {
                get {
                    return this.columnisWin;
                }
            }
            
            public global::System.Data.DataColumn OutSideColumn {
                get {
                    return this.columnOutSide;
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
            
            public global::System.Data.DataColumn SilColumn {
                get {
                    return this.columnSil;
                }
            }
            
            public global::System.Data.DataColumn CntColumn {
                get {
                    return this.columnCnt;
                }
            }
            
            public global::System.Data.DataColumn PictureColumn {
                get {
                    return this.columnPicture;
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
            /// Browsable(false) hides Count from designer property grids. Rows.Count includes rows
            /// marked Deleted that have not been accepted, so Count can exceed the number of live
            /// rows.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts Rows[index] to WinDoorElemRow; an index outside 0..Count-1 makes Rows throw.
            /// </summary>
            public WinDoorElemRow this[int index] {
                get {
                    return ((WinDoorElemRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row must not already belong to a table, so it normally comes from
            /// NewWinDoorElemRow. Adding raises the changing and changed events with Action Add.
            /// </summary>
            public void AddWinDoorElemRow(WinDoorElemRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates Rows in order, so foreach (WinDoorElemRow r in table) visits every row,
            /// including those marked Deleted.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone creates the copy through CreateInstance, which makes the cast valid.
            /// InitVars then points the copy's column fields at the copy's own Columns entries, so
            /// its typed accessors read its own columns.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                WinDoorElemDataTable cln = ((WinDoorElemDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Clone and Copy create their new table here, so they yield a WinDoorElemDataTable
            /// rather than a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new WinDoorElemDataTable();
            }
            
            /// <summary>
            /// Looks each column up by its exact name in Columns. The name indexer returns null for
            /// an absent name, so a renamed or dropped column leaves its field null and the
            /// matching row property and IsNull helper fail.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnTyp = base.Columns["Typ"];
                this.columnisWin = base.Columns["isWin"];
                this.columnOutSide = base.Columns["OutSide"];
                this.columnWidth = base.Columns["Width"];
                this.columnHeight = base.Columns["Height"];
                this.columnSil = base.Columns["Sil"];
                this.columnCnt = base.Columns["Cnt"];
                this.columnPicture = base.Columns["Picture"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// The order of the adds fixes the ItemArray order, from Name at index 0 to TreeID at
            /// index 13. MappingType.Attribute makes each column read and write as an XML attribute
            /// of the row element. No column sets AllowDBNull false or a default value, so every
            /// cell of a new row starts as DBNull.
            /// </summary>
            private void InitClass() {
                // Name, Typ, Storey and BuildSec are strings; isWin and OutSide are bool; Width,
                // Height and Sil are double.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnTyp = new global::System.Data.DataColumn("Typ", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTyp);
                this.columnisWin = new global::System.Data.DataColumn("isWin", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnisWin);
                this.columnOutSide = new global::System.Data.DataColumn("OutSide", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOutSide);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidth);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeight);
                this.columnSil = new global::System.Data.DataColumn("Sil", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSil);
                // Cnt is a 64-bit long, so its property unboxes the stored value as long.
                this.columnCnt = new global::System.Data.DataColumn("Cnt", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCnt);
                // Picture is typed object, so the column accepts a value of any type.
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                // StryID, BSecID and TreeID are 32-bit ints.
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
            /// Returns a detached row with this table's schema and all cells DBNull. It enters Rows
            /// only through AddWinDoorElemRow or Rows.Add.
            /// </summary>
            public WinDoorElemRow NewWinDoorElemRow() {
                return ((WinDoorElemRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable builds each new row through this method, which is why the indexer, the
            /// events and the row's table cast can assume WinDoorElemRow.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WinDoorElemRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(WinDoorElemRow);
            }
            
            /// <summary>
            /// Base RowChanged handlers run before the typed ones. The row is wrapped together with
            /// the DataRowAction the base event reported.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WinDoorElemRowChanged != null)) {
                    this.WinDoorElemRowChanged(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the change is committed, so typed handlers see the row while the edit
            /// is still in progress.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WinDoorElemRowChanging != null)) {
                    this.WinDoorElemRowChanging(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after deletion, when the row's current values can no longer be read; the
            /// row's state is Deleted at this point.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WinDoorElemRowDeleted != null)) {
                    this.WinDoorElemRowDeleted(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before deletion, so handlers can still read the row's values.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WinDoorElemRowDeleting != null)) {
                    this.WinDoorElemRowDeleting(this, new WinDoorElemRowChangeEvent(((WinDoorElemRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and takes it out of the collection at once, leaving no
            /// Deleted row behind. The deleting and deleted events fire during the call.
            /// </summary>
            public void RemoveWinDoorElemRow(WinDoorElemRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WinDoorElemRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table in typed form, used by every property and null helper to reach the
            /// column fields.
            /// </summary>
            private WinDoorElemDataTable tableWinDoorElem;
            
            internal WinDoorElemRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because this internal constructor is called from
                // NewRowFromBuilder of WinDoorElemDataTable.
                this.tableWinDoorElem = ((WinDoorElemDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each getter reads the current value through the cached column. A DBNull cell fails
            /// the cast and is rethrown as StrongTypingException, with the cast error as the inner
            /// exception. Call IsNameNull first when the cell may be empty.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableWinDoorElem.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    // Setting a cell raises the column and row change notifications, so the typed
                    // changing and changed events fire with Action Change for a row already in the
                    // table.
                    this[this.tableWinDoorElem.NameColumn] = value;
                }
            }
            
            public string Typ {
                get {
                    try {
                        return ((string)(this[this.tableWinDoorElem.TypColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Typ in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.TypColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxing needs a stored bool, so an empty cell throws StrongTypingException instead
            /// of reading as false. Test IsisWinNull when the flag may be unset.
            /// </summary>
            public bool isWin {
                get {
                    try {
                        return ((bool)(this[this.tableWinDoorElem.isWinColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte isWin in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.isWinColumn] = value;
                }
            }
            
            public bool OutSide {
                get {
                    try {
                        return ((bool)(this[this.tableWinDoorElem.OutSideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte OutSide in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.OutSideColumn] = value;
                }
            }
            
            /// <summary>
            /// Example: for a fresh row from NewWinDoorElemRow the Width cell holds DBNull, so
            /// reading Width throws. After Width = 1.25, it returns 1.25.
            /// </summary>
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tableWinDoorElem.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Width in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.WidthColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as Width: the double unbox throws for DBNull, which is surfaced as
            /// StrongTypingException.
            /// </summary>
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tableWinDoorElem.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Height in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.HeightColumn] = value;
                }
            }
            
            /// <summary>
            /// Also a double; an empty cell throws on read rather than returning 0.
            /// </summary>
            public double Sil {
                get {
                    try {
                        return ((double)(this[this.tableWinDoorElem.SilColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Sil in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.SilColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes as long, matching the column's Int64 type; an empty cell throws
            /// StrongTypingException.
            /// </summary>
            public long Cnt {
                get {
                    try {
                        return ((long)(this[this.tableWinDoorElem.CntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Cnt in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.CntColumn] = value;
                }
            }
            
            /// <summary>
            /// The cast to object cannot fail, so the catch never runs. An empty Picture returns
            /// DBNull.Value itself rather than throwing, and IsPictureNull is the way to tell an
            /// empty cell from a stored value.
            /// </summary>
            public object Picture {
                get {
                    try {
                        return ((object)(this[this.tableWinDoorElem.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Picture in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.PictureColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes as int. An empty StryID cell throws, so use IsStryIDNull before reading.
            /// </summary>
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableWinDoorElem.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.StryIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Same int pattern as StryID, checked with IsBSecIDNull.
            /// </summary>
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableWinDoorElem.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.BSecIDColumn] = value;
                }
            }
            
            /// <summary>
            /// A string cell; DBNull fails the cast and is reported as StrongTypingException.
            /// </summary>
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableWinDoorElem.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.StoreyColumn] = value;
                }
            }
            
            /// <summary>
            /// Read like Storey; an unset BuildSec throws instead of returning null.
            /// </summary>
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableWinDoorElem.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.BuildSecColumn] = value;
                }
            }
            
            /// <summary>
            /// The last column in ItemArray order. Its int unbox throws for DBNull, so check
            /// IsTreeIDNull first.
            /// </summary>
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableWinDoorElem.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle WinDoorElem ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableWinDoorElem.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// IsNull tests the current value for DBNull. Each Is...Null method is the non-throwing
            /// way to check a cell before reading its typed property.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableWinDoorElem.NameColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value. Storing it is an ordinary edit, so it raises the
            /// same change notifications as any assignment, and afterwards the Name getter throws.
            /// </summary>
            public void SetNameNull() {
                this[this.tableWinDoorElem.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTypNull() {
                return this.IsNull(this.tableWinDoorElem.TypColumn);
            }
            
            public void SetTypNull() {
                this[this.tableWinDoorElem.TypColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The name keeps the column's own spelling with the Is prefix put in front of it.
            /// </summary>
            public bool IsisWinNull() {
                return this.IsNull(this.tableWinDoorElem.isWinColumn);
            }
            
            public void SetisWinNull() {
                this[this.tableWinDoorElem.isWinColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsOutSideNull() {
                return this.IsNull(this.tableWinDoorElem.OutSideColumn);
            }
            
            public void SetOutSideNull() {
                this[this.tableWinDoorElem.OutSideColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// After Width = 2.0 this returns false; after SetWidthNull it returns true again.
            /// </summary>
            public bool IsWidthNull() {
                return this.IsNull(this.tableWinDoorElem.WidthColumn);
            }
            
            public void SetWidthNull() {
                this[this.tableWinDoorElem.WidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHeightNull() {
                return this.IsNull(this.tableWinDoorElem.HeightColumn);
            }
            
            public void SetHeightNull() {
                this[this.tableWinDoorElem.HeightColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSilNull() {
                return this.IsNull(this.tableWinDoorElem.SilColumn);
            }
            
            public void SetSilNull() {
                this[this.tableWinDoorElem.SilColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCntNull() {
                return this.IsNull(this.tableWinDoorElem.CntColumn);
            }
            
            /// <summary>
            /// Clears Cnt to DBNull; reading Cnt afterwards throws StrongTypingException.
            /// </summary>
            public void SetCntNull() {
                this[this.tableWinDoorElem.CntColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsPictureNull() {
                return this.IsNull(this.tableWinDoorElem.PictureColumn);
            }
            
            /// <summary>
            /// After this call the Picture getter returns DBNull.Value instead of throwing.
            /// </summary>
            public void SetPictureNull() {
                this[this.tableWinDoorElem.PictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableWinDoorElem.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableWinDoorElem.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableWinDoorElem.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableWinDoorElem.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableWinDoorElem.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableWinDoorElem.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableWinDoorElem.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableWinDoorElem.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True for a new row until TreeID is assigned, because the column has no default
            /// value.
            /// </summary>
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableWinDoorElem.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableWinDoorElem.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class WinDoorElemRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row and action are fixed by the constructor and exposed read-only. For example,
            /// Action is Add when a row goes in through AddWinDoorElemRow, and Delete for the
            /// deleting and deleted events.
            /// </summary>
            private WinDoorElemRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public WinDoorElemRowChangeEvent(WinDoorElemRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public WinDoorElemRow Row {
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
