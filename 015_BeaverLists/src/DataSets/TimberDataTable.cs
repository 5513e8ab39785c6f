/*
 * Holds a typed table of timber rows inside the partial class Timbers. TimberDataTable creates 24
 * columns and keeps one field per column. TimberRow reads and writes its cells through those
 * fields using typed properties, and TimberRowChangeEvent carries a row and its action to the
 * typed change and delete events. The public table constructor builds the columns inside
 * BeginInit/EndInit. The internal constructor and Clone instead rely on InitVars to bind the
 * fields by column name. Rows cache their owning table once, so every property goes through the
 * table's column fields.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TimberDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field is written in two places: InitClass creates the column and stores
            /// it here, and InitVars looks it up again by name. A field stays null on a table built
            /// by the internal constructor until InitVars finds a column with that exact name.
            /// </summary>
            private global::System.Data.DataColumn columnPos;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnBtName;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnLength;
            
            private global::System.Data.DataColumn columnWidth;
            
            private global::System.Data.DataColumn columnHeight;
            
            private global::System.Data.DataColumn columnCnt;
            
            private global::System.Data.DataColumn columnVol;
            
            private global::System.Data.DataColumn columnQm;
            
            private global::System.Data.DataColumn columnLfm;
            
            private global::System.Data.DataColumn columnMachNo;
            
            /// <summary>
            /// The leading underscore is part of the column name itself, and InitVars looks up the
            /// same string, so renaming one side alone leaves this field null.
            /// </summary>
            private global::System.Data.DataColumn column_CNC_Nr;
            
            private global::System.Data.DataColumn columnTreePosNum;
            
            private global::System.Data.DataColumn columnLayer;
            
            private global::System.Data.DataColumn columnLayerName;
            
            private global::System.Data.DataColumn columnWall;
            
            private global::System.Data.DataColumn columnWallLayer;
            
            /// <summary>
            /// Unlike the other fields, this column is typed as object, so any value can be stored
            /// in it without conversion.
            /// </summary>
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// The typed events are raised after the base class has raised its own untyped
            /// RowChanging, RowChanged, RowDeleting and RowDeleted events for the same row, through
            /// the overrides near the end of the table class.
            /// </summary>
            public event TimberRowChangeEventHandler TimberRowChanging;
            
            public event TimberRowChangeEventHandler TimberRowChanged;
            
            /// <summary>
            /// Deleting and Deleted fire when a row is marked deleted, and receive the same row
            /// wrapped in a TimberRowChangeEvent.
            /// </summary>
            public event TimberRowChangeEventHandler TimberRowDeleting;
            
            public event TimberRowChangeEventHandler TimberRowDeleted;
            
            /// <summary>
            /// Builds an empty table named Timber with all 24 columns. It has no rows.
            /// </summary>
            public TimberDataTable() {
                this.TableName = "Timber";
                // BeginInit/EndInit bracket the column setup, so the columns are added as one
                // initialization step rather than one change at a time.
                this.BeginInit();
                // InitClass must run before any row is created, because TimberRow properties
                // dereference the column fields it fills.
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings from an existing table. It creates no columns, so
            /// the column fields stay null until InitVars binds them to columns with matching
            /// names.
            /// </summary>
            internal TimberDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // The setting is copied only when it differs from the owning DataSet's. Otherwise
                // the new table keeps its own value. This reads table.DataSet, so the source table
                // is expected to belong to a DataSet.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture-name string. For example, a table using
                // de-DE inside a DataSet using en-US gets de-DE copied over.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // MinimumCapacity is a sizing hint for row storage, carried over so the new table
                // preallocates the same amount as the source.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The column accessors return the cached DataColumn objects, which callers can pass to
            /// DataRow indexers, IsNull or expression code instead of repeating column name
            /// strings.
            /// </summary>
            public global::System.Data.DataColumn PosColumn {
                get {
                    return this.columnPos;
                }
            }
            
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn BtNameColumn {
                get {
                    return this.columnBtName;
                }
            }
            
            public global::System.Data.DataColumn MaterialColumn {
                get {
                    return this.columnMaterial;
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
            
            public global::System.Data.DataColumn CntColumn {
                get {
                    return this.columnCnt;
                }
            }
            
            public global::System.Data.DataColumn VolColumn {
                get {
                    return this.columnVol;
                }
            }
            
            public global::System.Data.DataColumn QmColumn {
                get {
                    return this.columnQm;
                }
            }
            
            public global::System.Data.DataColumn LfmColumn {
                get {
                    return this.columnLfm;
                }
            }
            
            public global::System.Data.DataColumn MachNoColumn {
                get {
                    return this.columnMachNo;
                }
            }
            
            /// <summary>
            /// Exposes the column whose name starts with an underscore. The property keeps the same
            /// name with Column appended.
            /// </summary>
            public global::System.Data.DataColumn _CNC_NrColumn {
                get {
                    return this.column_CNC_Nr;
                }
            }
            
            public global::System.Data.DataColumn TreePosNumColumn {
                get {
                    return this.columnTreePosNum;
                }
            }
            
            public global::System.Data.DataColumn LayerColumn {
                get {
                    return this.columnLayer;
                }
            }
            
            public global::System.Data.DataColumn LayerNameColumn {
                get {
                    return this.columnLayerName;
                }
            }
            
            public global::System.Data.DataColumn WallColumn {
                get {
                    return this.columnWall;
                }
            }
            
            public global::System.Data.DataColumn WallLayerColumn {
                get {
                    return this.columnWallLayer;
                }
            }
            
            /// <summary>
            /// The Picture column has type object, so this column accepts any CLR value, not just a
            /// specific image type.
            /// </summary>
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
            /// Count equals Rows.Count and includes rows marked deleted but not yet accepted.
            /// Browsable(false) hides it from designer property grids.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given position to TimberRow. An index outside 0..Count-1 makes
            /// the Rows indexer throw before the cast.
            /// </summary>
            public TimberRow this[int index] {
                get {
                    return ((TimberRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Rows.Add rejects a row that already belongs to this or another table. A row from
            /// NewTimberRow must be added here before it counts in Rows or raises Changed events as
            /// an added row.
            /// </summary>
            public void AddTimberRow(TimberRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates the Rows collection directly. Each item is a TimberRow returned as
            /// object, because this is the non-generic IEnumerable.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Clones the schema without the rows.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                // base.Clone obtains the new instance through CreateInstance, which is why the
                // cast to TimberDataTable holds.
                TimberDataTable cln = ((TimberDataTable)(base.Clone()));
                // Rebinds every column field by name to the clone's own Columns collection, so
                // typed accessors on the clone refer to the clone's columns rather than the
                // source's.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// DataTable calls this whenever it needs a new table of the same type, for example in
            /// Clone. Returning the typed class keeps copies typed.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new TimberDataTable();
            }
            
            /// <summary>
            /// Looks each column up by name in the table's Columns collection. A missing name
            /// yields null for that field, and later property access on rows then fails when it
            /// uses that null column.
            /// </summary>
            internal void InitVars() {
                this.columnPos = base.Columns["Pos"];
                this.columnName = base.Columns["Name"];
                this.columnBtName = base.Columns["BtName"];
                this.columnMaterial = base.Columns["Material"];
                this.columnLength = base.Columns["Length"];
                this.columnWidth = base.Columns["Width"];
                this.columnHeight = base.Columns["Height"];
                this.columnCnt = base.Columns["Cnt"];
                this.columnVol = base.Columns["Vol"];
                this.columnQm = base.Columns["Qm"];
                this.columnLfm = base.Columns["Lfm"];
                this.columnMachNo = base.Columns["MachNo"];
                // The lookup string must match the name given in InitClass exactly, including the
                // leading underscore.
                this.column_CNC_Nr = base.Columns["_CNC_Nr"];
                this.columnTreePosNum = base.Columns["TreePosNum"];
                this.columnLayer = base.Columns["Layer"];
                this.columnLayerName = base.Columns["LayerName"];
                this.columnWall = base.Columns["Wall"];
                this.columnWallLayer = base.Columns["WallLayer"];
                this.columnPicture = base.Columns["Picture"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// Creates the columns in a fixed order, which determines their ordinal positions. Pos
            /// is 0 and TreeID is 23, so code using numeric indexes depends on this order.
            /// </summary>
            private void InitClass() {
                // The null third argument means no expression, so the column holds stored values.
                // MappingType.Attribute makes XML serialization write the value as an attribute of
                // the row element rather than as a child element.
                this.columnPos = new global::System.Data.DataColumn("Pos", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPos);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnBtName = new global::System.Data.DataColumn("BtName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBtName);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                this.columnLength = new global::System.Data.DataColumn("Length", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLength);
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidth);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeight);
                this.columnCnt = new global::System.Data.DataColumn("Cnt", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCnt);
                // Vol, Qm and Lfm have no expression either, so they are not computed from Length,
                // Width, Height or Cnt. Whatever code fills the row must set them.
                this.columnVol = new global::System.Data.DataColumn("Vol", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVol);
                this.columnQm = new global::System.Data.DataColumn("Qm", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnQm);
                // Like the other columns, Lfm keeps the default AllowDBNull of true and has no
                // default value, so a new row starts with DBNull here.
                this.columnLfm = new global::System.Data.DataColumn("Lfm", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLfm);
                this.columnMachNo = new global::System.Data.DataColumn("MachNo", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMachNo);
                this.column_CNC_Nr = new global::System.Data.DataColumn("_CNC_Nr", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.column_CNC_Nr);
                this.columnTreePosNum = new global::System.Data.DataColumn("TreePosNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreePosNum);
                this.columnLayer = new global::System.Data.DataColumn("Layer", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayer);
                this.columnLayerName = new global::System.Data.DataColumn("LayerName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerName);
                this.columnWall = new global::System.Data.DataColumn("Wall", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWall);
                this.columnWallLayer = new global::System.Data.DataColumn("WallLayer", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallLayer);
                // Typed as object, so the table performs no type conversion on values stored in
                // Picture.
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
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
            /// NewRow creates a detached row through NewRowFromBuilder, so the cast cannot fail.
            /// The row has every cell set to DBNull and is not in Rows until AddTimberRow or
            /// Rows.Add is called.
            /// </summary>
            public TimberRow NewTimberRow() {
                return ((TimberRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base NewRow calls this to build each row, which is how rows of this table become
            /// TimberRow instances. Every TimberRow cast in this class depends on it.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TimberRow(builder);
            }
            
            /// <summary>
            /// Reports TimberRow to the DataTable base class as the row type, so row arrays the
            /// base creates for this table use TimberRow.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(TimberRow);
            }
            
            /// <summary>
            /// Calls the base method first, so handlers of the untyped RowChanged event run before
            /// the typed TimberRowChanged event. The row is then wrapped with the same action the
            /// base reported.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                // The typed event fires only when at least one handler is attached, so no event
                // argument object is allocated otherwise.
                if ((this.TimberRowChanged != null)) {
                    this.TimberRowChanged(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Fires before a change is committed to the row. An exception thrown by a handler of
            /// either the base or the typed event propagates to the code that made the change.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.TimberRowChanging != null)) {
                    this.TimberRowChanging(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Wraps the row that was marked deleted. Its current values can no longer be read
            /// through the typed properties after deletion.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.TimberRowDeleted != null)) {
                    this.TimberRowDeleted(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Fires before the row is marked deleted, after the base RowDeleting handlers have
            /// run.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.TimberRowDeleting != null)) {
                    this.TimberRowDeleting(this, new TimberRowChangeEvent(((TimberRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that change at once, so the row leaves the
            /// table immediately instead of staying in Rows with a Deleted state.
            /// </summary>
            public void RemoveTimberRow(TimberRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TimberRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Cached owning table, used by every property and null helper to reach the column
            /// fields without casting Table each time.
            /// </summary>
            private TimberDataTable tableTimber;
            
            /// <summary>
            /// Only TimberDataTable.NewRowFromBuilder is shown building rows, passing the builder
            /// from the base NewRow.
            /// </summary>
            internal TimberRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because the builder comes from a TimberDataTable. If it failed,
                // row creation itself would throw.
                this.tableTimber = ((TimberDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reading a cell that holds DBNull makes the unboxing cast fail. For example, on a
            /// fresh NewTimberRow the Pos getter throws a StrongTypingException until Pos is set.
            /// Call IsPosNull first when the value may be missing.
            /// </summary>
            public long Pos {
                get {
                    try {
                        // The cell holds a boxed long, because the column type is long, so
                        // unboxing to long matches exactly. Any other stored value would have been
                        // converted to long on assignment.
                        return ((long)(this[this.tableTimber.PosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Pos in Tabelle Timber ist DBNull.", e);
                    }
                }
                // The value is boxed and stored through the row indexer. This raises the table's
                // RowChanging and RowChanged events, plus the typed ones, unless the row is being
                // edited inside BeginEdit/EndEdit.
                set {
                    this[this.tableTimber.PosColumn] = value;
                }
            }
            
            /// <summary>
            /// Reference-type getters fail on DBNull too, because a DBNull object cannot be cast to
            /// string. An empty string, by contrast, is returned as it is.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableTimber.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle Timber ist DBNull.", e);
                    }
                }
                // Assigning a C# null to a string column is stored by DataTable as DBNull, so
                // IsNameNull then returns true and this getter throws.
                set {
                    this[this.tableTimber.NameColumn] = value;
                }
            }
            
            public string BtName {
                get {
                    try {
                        return ((string)(this[this.tableTimber.BtNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BtName in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.BtNameColumn] = value;
                }
            }
            
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableTimber.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Material in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.MaterialColumn] = value;
                }
            }
            
            /// <summary>
            /// The double properties Length, Width, Height, Vol, Qm and Lfm unbox the cell
            /// directly. Each throws StrongTypingException when its cell is DBNull.
            /// </summary>
            public double Length {
                get {
                    try {
                        return ((double)(this[this.tableTimber.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Length in Tabelle Timber ist DBNull.", e);
                    }
                }
                // An int or long assigned here is converted to double by the column before
                // storage, so a later read unboxes a double without error.
                set {
                    this[this.tableTimber.LengthColumn] = value;
                }
            }
            
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tableTimber.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Width in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.WidthColumn] = value;
                }
            }
            
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tableTimber.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Height in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.HeightColumn] = value;
                }
            }
            
            /// <summary>
            /// Cnt is stored as long, like Pos. Values assigned from an int are widened to long by
            /// the column.
            /// </summary>
            public long Cnt {
                get {
                    try {
                        return ((long)(this[this.tableTimber.CntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Cnt in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.CntColumn] = value;
                }
            }
            
            public double Vol {
                get {
                    try {
                        return ((double)(this[this.tableTimber.VolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Vol in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.VolColumn] = value;
                }
            }
            
            public double Qm {
                get {
                    try {
                        return ((double)(this[this.tableTimber.QmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Qm in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.QmColumn] = value;
                }
            }
            
            public double Lfm {
                get {
                    try {
                        return ((double)(this[this.tableTimber.LfmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Lfm in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.LfmColumn] = value;
                }
            }
            
            /// <summary>
            /// The int properties MachNo, _CNC_Nr, TreePosNum, Layer, StryID, BSecID and TreeID
            /// unbox an int. An assigned value outside the int range fails during column conversion
            /// on set, not on read.
            /// </summary>
            public int MachNo {
                get {
                    try {
                        return ((int)(this[this.tableTimber.MachNoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte MachNo in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.MachNoColumn] = value;
                }
            }
            
            /// <summary>
            /// Maps to the column whose name starts with an underscore. The property keeps that
            /// underscore.
            /// </summary>
            public int _CNC_Nr {
                get {
                    try {
                        return ((int)(this[this.tableTimber._CNC_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte _CNC_Nr in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber._CNC_NrColumn] = value;
                }
            }
            
            public int TreePosNum {
                get {
                    try {
                        return ((int)(this[this.tableTimber.TreePosNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreePosNum in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.TreePosNumColumn] = value;
                }
            }
            
            public int Layer {
                get {
                    try {
                        return ((int)(this[this.tableTimber.LayerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Layer in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.LayerColumn] = value;
                }
            }
            
            public string LayerName {
                get {
                    try {
                        return ((string)(this[this.tableTimber.LayerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerName in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.LayerNameColumn] = value;
                }
            }
            
            public string Wall {
                get {
                    try {
                        return ((string)(this[this.tableTimber.WallColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Wall in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.WallColumn] = value;
                }
            }
            
            public string WallLayer {
                get {
                    try {
                        return ((string)(this[this.tableTimber.WallLayerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WallLayer in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.WallLayerColumn] = value;
                }
            }
            
            /// <summary>
            /// Because the column type is object, the cast below cannot throw. A null cell is
            /// therefore returned as DBNull.Value rather than raising StrongTypingException, so
            /// callers test IsPictureNull or compare with DBNull.Value.
            /// </summary>
            public object Picture {
                get {
                    try {
                        return ((object)(this[this.tableTimber.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Picture in Tabelle Timber ist DBNull.", e);
                    }
                }
                // Any object can be stored. Assigning DBNull.Value has the same effect as
                // SetPictureNull.
                set {
                    this[this.tableTimber.PictureColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableTimber.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableTimber.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.BSecIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableTimber.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableTimber.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.BuildSecColumn] = value;
                }
            }
            
            /// <summary>
            /// Last typed accessor. It reads the final column created in InitClass and follows the
            /// same rules as the other int properties.
            /// </summary>
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableTimber.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle Timber ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableTimber.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Each IsXNull helper asks DataRow.IsNull for the column's current value. It returns
            /// true both for a new row never assigned and after the matching SetXNull.
            /// </summary>
            public bool IsPosNull() {
                return this.IsNull(this.tableTimber.PosColumn);
            }
            
            /// <summary>
            /// Each SetXNull helper stores Convert.DBNull, which is DBNull.Value. This clears the
            /// cell and raises the same change events as a normal assignment.
            /// </summary>
            public void SetPosNull() {
                this[this.tableTimber.PosColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableTimber.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableTimber.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBtNameNull() {
                return this.IsNull(this.tableTimber.BtNameColumn);
            }
            
            public void SetBtNameNull() {
                this[this.tableTimber.BtNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMaterialNull() {
                return this.IsNull(this.tableTimber.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableTimber.MaterialColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Use before reading Length on rows that may lack it, because the property getter
            /// throws instead of returning 0 for a missing value.
            /// </summary>
            public bool IsLengthNull() {
                return this.IsNull(this.tableTimber.LengthColumn);
            }
            
            public void SetLengthNull() {
                this[this.tableTimber.LengthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWidthNull() {
                return this.IsNull(this.tableTimber.WidthColumn);
            }
            
            public void SetWidthNull() {
                this[this.tableTimber.WidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHeightNull() {
                return this.IsNull(this.tableTimber.HeightColumn);
            }
            
            public void SetHeightNull() {
                this[this.tableTimber.HeightColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCntNull() {
                return this.IsNull(this.tableTimber.CntColumn);
            }
            
            public void SetCntNull() {
                this[this.tableTimber.CntColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsVolNull() {
                return this.IsNull(this.tableTimber.VolColumn);
            }
            
            public void SetVolNull() {
                this[this.tableTimber.VolColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsQmNull() {
                return this.IsNull(this.tableTimber.QmColumn);
            }
            
            public void SetQmNull() {
                this[this.tableTimber.QmColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLfmNull() {
                return this.IsNull(this.tableTimber.LfmColumn);
            }
            
            public void SetLfmNull() {
                this[this.tableTimber.LfmColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMachNoNull() {
                return this.IsNull(this.tableTimber.MachNoColumn);
            }
            
            public void SetMachNoNull() {
                this[this.tableTimber.MachNoColumn] = global::System.Convert.DBNull;
            }
            
            public bool Is_CNC_NrNull() {
                return this.IsNull(this.tableTimber._CNC_NrColumn);
            }
            
            public void Set_CNC_NrNull() {
                this[this.tableTimber._CNC_NrColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreePosNumNull() {
                return this.IsNull(this.tableTimber.TreePosNumColumn);
            }
            
            public void SetTreePosNumNull() {
                this[this.tableTimber.TreePosNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNull() {
                return this.IsNull(this.tableTimber.LayerColumn);
            }
            
            public void SetLayerNull() {
                this[this.tableTimber.LayerColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNameNull() {
                return this.IsNull(this.tableTimber.LayerNameColumn);
            }
            
            public void SetLayerNameNull() {
                this[this.tableTimber.LayerNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallNull() {
                return this.IsNull(this.tableTimber.WallColumn);
            }
            
            public void SetWallNull() {
                this[this.tableTimber.WallColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallLayerNull() {
                return this.IsNull(this.tableTimber.WallLayerColumn);
            }
            
            public void SetWallLayerNull() {
                this[this.tableTimber.WallLayerColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This is the only reliable null test for Picture, since its getter returns
            /// DBNull.Value instead of throwing.
            /// </summary>
            public bool IsPictureNull() {
                return this.IsNull(this.tableTimber.PictureColumn);
            }
            
            /// <summary>
            /// Works the same as assigning DBNull.Value to Picture directly.
            /// </summary>
            public void SetPictureNull() {
                this[this.tableTimber.PictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableTimber.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableTimber.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableTimber.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableTimber.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableTimber.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableTimber.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableTimber.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableTimber.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableTimber.TreeIDColumn);
            }
            
            /// <summary>
            /// After this call, reading TreeID throws StrongTypingException until a new int is
            /// assigned.
            /// </summary>
            public void SetTreeIDNull() {
                this[this.tableTimber.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TimberRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row and action are set only in the constructor and exposed read-only, so
            /// handlers all see the same values.
            /// </summary>
            private TimberRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Built by the table's OnRow overrides from the base event arguments. The row is
            /// already cast to TimberRow.
            /// </summary>
            public TimberRowChangeEvent(TimberRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// The row that changed or is being deleted. During a Deleted event its current values
            /// are no longer readable through the typed properties.
            /// </summary>
            public TimberRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// The action reported by the base DataTable event, such as Add, Change, Delete or
            /// Commit, passed through unchanged.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
