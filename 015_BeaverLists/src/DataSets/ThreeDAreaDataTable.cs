/*
 * Defines the ThreeDArea table of the Timbers typed DataSet: a DataTable subclass with eighteen
 * typed columns, a DataRow subclass with typed cell accessors, and an event-args class for row
 * events. The public table constructor builds the columns in InitClass and keeps each one in a
 * field. InitVars rebinds those fields by column name and is what Clone calls. Rows made through
 * NewThreeDAreaRow go through NewRowFromBuilder, so rows created by the table are ThreeDAreaRow
 * objects that cache their table and reach every cell through its column fields. Row changes and
 * deletions raise the base DataTable events first, then the typed ThreeDArea events with the row
 * already cast.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ThreeDAreaDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field holds the DataColumn that InitClass adds or InitVars finds by
            /// name. The typed row accessors index cells through these fields, so a field left null
            /// makes its accessors fail instead of reading a cell.
            /// </summary>
            private global::System.Data.DataColumn columnNumber;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnPosNeg;
            
            private global::System.Data.DataColumn columnAreaBrutto;
            
            private global::System.Data.DataColumn columnAreaNetto;
            
            private global::System.Data.DataColumn columnApertureQm;
            
            private global::System.Data.DataColumn columnApertureCnt;
            
            private global::System.Data.DataColumn columnSubstractArea;
            
            private global::System.Data.DataColumn columnCircumference;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnLayerNum;
            
            private global::System.Data.DataColumn columnLayerName;
            
            /// <summary>
            /// Picture is the one column typed object, so it accepts any value, and its row
            /// accessor has no failing cast to catch.
            /// </summary>
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnStryName;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnBSecName;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// These typed events are raised by the OnRow overrides after the matching base
            /// DataTable events. Handlers receive the row already cast to ThreeDAreaRow together
            /// with the DataRowAction.
            /// </summary>
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowChanging;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowChanged;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowDeleting;
            
            public event ThreeDAreaRowChangeEventHandler ThreeDAreaRowDeleted;
            
            /// <summary>
            /// The name is set before the schema is built. BeginInit and EndInit bracket InitClass,
            /// so all eighteen columns are added while the table is flagged as initializing, and
            /// that state ends once the schema is complete.
            /// </summary>
            public ThreeDAreaDataTable() {
                this.TableName = "ThreeDArea";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Builds a shell from an existing table. It copies the name and MinimumCapacity, and
            /// copies the case and locale settings only where the source differs from its DataSet.
            /// It adds no columns or rows, so the column fields stay null until columns with the
            /// InitVars names exist and InitVars runs. Both table and table.DataSet must be
            /// non-null, or the comparisons throw.
            /// </summary>
            internal ThreeDAreaDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString names. For example, a table on de-DE
                // inside a DataSet on en-US gets de-DE assigned, while equal names skip the
                // assignment.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // MinimumCapacity is only a preallocation hint for rows, so no row data comes
                // across with it.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// The column properties return the fields, so callers can index cells, build filters
            /// or sort without repeating column name strings.
            /// </summary>
            public global::System.Data.DataColumn NumberColumn {
                get {
                    return this.columnNumber;
                }
            }
            
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn PosNegColumn {
                get {
                    return this.columnPosNeg;
                }
            }
            
            public global::System.Data.DataColumn AreaBruttoColumn {
                get {
                    return this.columnAreaBrutto;
                }
            }
            
            public global::System.Data.DataColumn AreaNettoColumn {
                get {
                    return this.columnAreaNetto;
                }
            }
            
            public global::System.Data.DataColumn ApertureQmColumn {
                get {
                    return this.columnApertureQm;
                }
            }
            
            public global::System.Data.DataColumn ApertureCntColumn {
                get {
                    return this.columnApertureCnt;
                }
            }
            
            public global::System.Data.DataColumn SubstractAreaColumn {
                get {
                    return this.columnSubstractArea;
                }
            }
            
            public global::System.Data.DataColumn CircumferenceColumn {
                get {
                    return this.columnCircumference;
                }
            }
            
            public global::System.Data.DataColumn MaterialColumn {
                get {
                    return this.columnMaterial;
                }
            }
            
            public global::System.Data.DataColumn LayerNumColumn {
                get {
                    return this.columnLayerNum;
                }
            }
            
            public global::System.Data.DataColumn LayerNameColumn {
                get {
                    return this.columnLayerName;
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
            
            public global::System.Data.DataColumn StryNameColumn {
                get {
                    return this.columnStryName;
                }
            }
            
            public global::System.Data.DataColumn BSecIDColumn {
                get {
                    return this.columnBSecID;
                }
            }
            
            public global::System.Data.DataColumn BSecNameColumn {
                get {
                    return this.columnBSecName;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Browsable(false) keeps this out of designer property grids. The value is Rows.Count,
            /// which includes rows marked Deleted until changes are accepted.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds for rows this table created, because NewRowFromBuilder returns
            /// ThreeDAreaRow. An index outside 0 to Count-1 throws from Rows.
            /// </summary>
            public ThreeDAreaRow this[int index] {
                get {
                    return ((ThreeDAreaRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row should come from NewThreeDAreaRow on this same table. Rows.Add rejects a row
            /// that already belongs to a table, and a successful add raises the changing and
            /// changed events with action Add.
            /// </summary>
            public void AddThreeDAreaRow(ThreeDAreaRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Returns the Rows enumerator unchanged, so foreach items are typed as object and need
            /// a cast to ThreeDAreaRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone creates the copy through CreateInstance and copies the schema without
            /// rows. InitVars then re-reads every column field by name from the clone's own
            /// Columns, so the clone's accessors use the clone's columns and not the source's.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                ThreeDAreaDataTable cln = ((ThreeDAreaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this hook when it needs a new table of the same kind, so the
            /// copy is a ThreeDAreaDataTable built by the public constructor and not a plain
            /// DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new ThreeDAreaDataTable();
            }
            
            /// <summary>
            /// Rebinds each field through the string indexer of Columns, which returns null for a
            /// name it lacks. A missing or renamed column therefore leaves its field null, and the
            /// problem shows only when the matching accessor is used.
            /// </summary>
            internal void InitVars() {
                this.columnNumber = base.Columns["Number"];
                this.columnName = base.Columns["Name"];
                this.columnPosNeg = base.Columns["PosNeg"];
                this.columnAreaBrutto = base.Columns["AreaBrutto"];
                this.columnAreaNetto = base.Columns["AreaNetto"];
                this.columnApertureQm = base.Columns["ApertureQm"];
                this.columnApertureCnt = base.Columns["ApertureCnt"];
                this.columnSubstractArea = base.Columns["SubstractArea"];
                this.columnCircumference = base.Columns["Circumference"];
                this.columnMaterial = base.Columns["Material"];
                this.columnLayerNum = base.Columns["LayerNum"];
                this.columnLayerName = base.Columns["LayerName"];
                this.columnPicture = base.Columns["Picture"];
                this.columnStryID = base.Columns["StryID"];
                this.columnStryName = base.Columns["StryName"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnBSecName = base.Columns["BSecName"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// Adds the eighteen columns in a fixed order, which gives them ordinals 0 to 17. The
            /// null argument means no computed expression, and MappingType.Attribute makes XML
            /// serialization write each value as an attribute of the row element. No column is
            /// given a key, a default or AllowDBNull false, so every cell may hold DBNull.
            /// </summary>
            private void InitClass() {
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNumber);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnPosNeg = new global::System.Data.DataColumn("PosNeg", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosNeg);
                this.columnAreaBrutto = new global::System.Data.DataColumn("AreaBrutto", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaBrutto);
                this.columnAreaNetto = new global::System.Data.DataColumn("AreaNetto", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaNetto);
                this.columnApertureQm = new global::System.Data.DataColumn("ApertureQm", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnApertureQm);
                this.columnApertureCnt = new global::System.Data.DataColumn("ApertureCnt", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnApertureCnt);
                this.columnSubstractArea = new global::System.Data.DataColumn("SubstractArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSubstractArea);
                this.columnCircumference = new global::System.Data.DataColumn("Circumference", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCircumference);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                this.columnLayerNum = new global::System.Data.DataColumn("LayerNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerNum);
                this.columnLayerName = new global::System.Data.DataColumn("LayerName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerName);
                // Unlike the int, double and string columns, which convert assigned values to
                // their type and throw when that fails, this object column stores whatever it is
                // given.
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnStryName = new global::System.Data.DataColumn("StryName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryName);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnBSecName = new global::System.Data.DataColumn("BSecName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecName);
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
            }
            
            /// <summary>
            /// NewRow takes the builder path into NewRowFromBuilder, so the cast succeeds. The
            /// returned row is detached, holds DBNull in every column, and joins the table only
            /// when it is added to Rows.
            /// </summary>
            public ThreeDAreaRow NewThreeDAreaRow() {
                return ((ThreeDAreaRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base NewRow and loading paths use this factory hook. Returning ThreeDAreaRow
            /// here is what makes the casts to ThreeDAreaRow in this file valid.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ThreeDAreaRow(builder);
            }
            
            /// <summary>
            /// Reports the row class to the base DataTable and must stay in step with the type
            /// NewRowFromBuilder returns.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(ThreeDAreaRow);
            }
            
            /// <summary>
            /// Each OnRow override calls the base first, so plain RowChanged subscribers run before
            /// the typed ones. The typed event fires only when it has a handler, and e.Action
            /// passes through unchanged, for example Add, Change or Commit.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ThreeDAreaRowChanged != null)) {
                    this.ThreeDAreaRowChanged(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Same ordering as OnRowChanged, but for the notice raised before a proposed change is
            /// applied to the row.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ThreeDAreaRowChanging != null)) {
                    this.ThreeDAreaRowChanging(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// By this point a row that had been accepted is in the Deleted state, and its current
            /// values can no longer be read through the typed properties. Handlers need the
            /// Original version instead.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ThreeDAreaRowDeleted != null)) {
                    this.ThreeDAreaRowDeleted(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised while the row still holds its current values, which makes it the last notice
            /// where the typed properties read normally.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ThreeDAreaRowDeleting != null)) {
                    this.ThreeDAreaRowDeleting(this, new ThreeDAreaRowChangeEvent(((ThreeDAreaRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and detaches it in one step, so no Deleted row stays
            /// behind to be written back as a deletion. The deleting and deleted events are still
            /// raised on the way.
            /// </summary>
            public void RemoveThreeDAreaRow(ThreeDAreaRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ThreeDAreaRow : global::System.Data.DataRow {
            
            /// <summary>
            /// This table reference is set once in the constructor, and every accessor reads its
            /// column from it. The row therefore relies on having been created by a
            /// ThreeDAreaDataTable.
            /// </summary>
            private ThreeDAreaDataTable tableThreeDArea;
            
            internal ThreeDAreaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The base constructor has already attached Table from the builder, so it is
                // available to cast here.
                this.tableThreeDArea = ((ThreeDAreaDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each getter casts the raw cell to the property type. A DBNull cell fails that
            /// unboxing cast, and the InvalidCastException is rethrown as StrongTypingException,
            /// whose German message says the value is DBNull, with the original exception kept
            /// inside. Call IsNumberNull first when the cell may be empty.
            /// </summary>
            public int Number {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Number in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                // Setters go through the DataRow indexer, which converts the value to the column
                // type and raises the table's change events. An int cannot carry DBNull, so
                // clearing the cell needs SetNumberNull.
                set {
                    this[this.tableThreeDArea.NumberColumn] = value;
                }
            }
            
            /// <summary>
            /// For string columns any stored string casts cleanly, so only a DBNull cell reaches
            /// the catch.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.NameColumn] = value;
                }
            }
            
            public string PosNeg {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.PosNegColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte PosNeg in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.PosNegColumn] = value;
                }
            }
            
            /// <summary>
            /// A double cell reads back exactly as stored, so 12.5 set here returns 12.5. An unset
            /// cell throws StrongTypingException instead of returning 0.
            /// </summary>
            public double AreaBrutto {
                get {
                    try {
                        return ((double)(this[this.tableThreeDArea.AreaBruttoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AreaBrutto in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.AreaBruttoColumn] = value;
                }
            }
            
            public double AreaNetto {
                get {
                    try {
                        return ((double)(this[this.tableThreeDArea.AreaNettoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AreaNetto in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.AreaNettoColumn] = value;
                }
            }
            
            public double ApertureQm {
                get {
                    try {
                        return ((double)(this[this.tableThreeDArea.ApertureQmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte ApertureQm in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.ApertureQmColumn] = value;
                }
            }
            
            /// <summary>
            /// ApertureCnt is an int cell even though the surrounding area columns are doubles, so
            /// a fractional value assigned to it is converted by the column rather than kept.
            /// </summary>
            public int ApertureCnt {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.ApertureCntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte ApertureCnt in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.ApertureCntColumn] = value;
                }
            }
            
            /// <summary>
            /// SubstractArea is an independent column, and the row computes nothing from
            /// AreaBrutto, AreaNetto or ApertureQm. Keeping those values consistent falls to
            /// whatever code fills the row.
            /// </summary>
            public double SubstractArea {
                get {
                    try {
                        return ((double)(this[this.tableThreeDArea.SubstractAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte SubstractArea in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.SubstractAreaColumn] = value;
                }
            }
            
            public double Circumference {
                get {
                    try {
                        return ((double)(this[this.tableThreeDArea.CircumferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Circumference in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.CircumferenceColumn] = value;
                }
            }
            
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Material in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.MaterialColumn] = value;
                }
            }
            
            public int LayerNum {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.LayerNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerNum in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.LayerNumColumn] = value;
                }
            }
            
            public string LayerName {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.LayerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerName in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.LayerNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Casting to object never fails, so this getter never reaches its catch. An empty cell
            /// returns DBNull.Value instead of throwing, and callers must test IsPictureNull or
            /// check for DBNull themselves.
            /// </summary>
            public object Picture {
                get {
                    try {
                        return ((object)(this[this.tableThreeDArea.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Picture in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.PictureColumn] = value;
                }
            }
            
            /// <summary>
            /// As with the other int accessors, an empty cell throws instead of yielding 0, so a 0
            /// returned here is a value that was really stored.
            /// </summary>
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.StryIDColumn] = value;
                }
            }
            
            public string StryName {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.StryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryName in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.StryNameColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.BSecIDColumn] = value;
                }
            }
            
            public string BSecName {
                get {
                    try {
                        return ((string)(this[this.tableThreeDArea.BSecNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecName in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.BSecNameColumn] = value;
                }
            }
            
            /// <summary>
            /// TreeID follows the same int pattern: read it only after IsTreeIDNull returns false,
            /// and clear it with SetTreeIDNull.
            /// </summary>
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableThreeDArea.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle ThreeDArea ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableThreeDArea.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// IsNull inspects the cell without casting it, so this is the check to run before
            /// calling the Number getter.
            /// </summary>
            public bool IsNumberNull() {
                return this.IsNull(this.tableThreeDArea.NumberColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value. Storing it is how an int or double cell is emptied,
            /// and it raises the same change events as any other set.
            /// </summary>
            public void SetNumberNull() {
                this[this.tableThreeDArea.NumberColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableThreeDArea.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableThreeDArea.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsPosNegNull() {
                return this.IsNull(this.tableThreeDArea.PosNegColumn);
            }
            
            public void SetPosNegNull() {
                this[this.tableThreeDArea.PosNegColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAreaBruttoNull() {
                return this.IsNull(this.tableThreeDArea.AreaBruttoColumn);
            }
            
            public void SetAreaBruttoNull() {
                this[this.tableThreeDArea.AreaBruttoColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAreaNettoNull() {
                return this.IsNull(this.tableThreeDArea.AreaNettoColumn);
            }
            
            public void SetAreaNettoNull() {
                this[this.tableThreeDArea.AreaNettoColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsApertureQmNull() {
                return this.IsNull(this.tableThreeDArea.ApertureQmColumn);
            }
            
            public void SetApertureQmNull() {
                this[this.tableThreeDArea.ApertureQmColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsApertureCntNull() {
                return this.IsNull(this.tableThreeDArea.ApertureCntColumn);
            }
            
            public void SetApertureCntNull() {
                this[this.tableThreeDArea.ApertureCntColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSubstractAreaNull() {
                return this.IsNull(this.tableThreeDArea.SubstractAreaColumn);
            }
            
            public void SetSubstractAreaNull() {
                this[this.tableThreeDArea.SubstractAreaColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCircumferenceNull() {
                return this.IsNull(this.tableThreeDArea.CircumferenceColumn);
            }
            
            public void SetCircumferenceNull() {
                this[this.tableThreeDArea.CircumferenceColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMaterialNull() {
                return this.IsNull(this.tableThreeDArea.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableThreeDArea.MaterialColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNumNull() {
                return this.IsNull(this.tableThreeDArea.LayerNumColumn);
            }
            
            public void SetLayerNumNull() {
                this[this.tableThreeDArea.LayerNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNameNull() {
                return this.IsNull(this.tableThreeDArea.LayerNameColumn);
            }
            
            public void SetLayerNameNull() {
                this[this.tableThreeDArea.LayerNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// This also returns true when DBNull.Value was passed to the Picture setter, which
            /// accepts any object.
            /// </summary>
            public bool IsPictureNull() {
                return this.IsNull(this.tableThreeDArea.PictureColumn);
            }
            
            public void SetPictureNull() {
                this[this.tableThreeDArea.PictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableThreeDArea.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableThreeDArea.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryNameNull() {
                return this.IsNull(this.tableThreeDArea.StryNameColumn);
            }
            
            public void SetStryNameNull() {
                this[this.tableThreeDArea.StryNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableThreeDArea.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableThreeDArea.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecNameNull() {
                return this.IsNull(this.tableThreeDArea.BSecNameColumn);
            }
            
            public void SetBSecNameNull() {
                this[this.tableThreeDArea.BSecNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableThreeDArea.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableThreeDArea.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ThreeDAreaRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Holds the row and the action given at construction, and the class only ever reads
            /// them back.
            /// </summary>
            private ThreeDAreaRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// The table's OnRow overrides build this from e.Row and e.Action, so Row is the same
            /// row object the base event carried.
            /// </summary>
            public ThreeDAreaRowChangeEvent(ThreeDAreaRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public ThreeDAreaRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Action tells handlers why the event fired, for example Add after AddThreeDAreaRow or
            /// Delete during RemoveThreeDAreaRow.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
