/*
 * Defines a typed in-memory table of cover records nested inside the Timbers dataset class.
 * CoverListDataTable builds nineteen typed columns. CoverListRow exposes each column as a typed
 * property, with a pair of helpers to test for and set DBNull. CoverListRowChangeEvent carries a
 * row and its action to typed handlers. A row is made with NewCoverListRow, filled through its
 * properties, then attached with AddCoverListRow; the table's overridden row factory is what makes
 * every row a CoverListRow. Rows reach their values through the table's cached column fields, so
 * those fields must be bound before any row property is used: InitClass binds them on
 * construction, InitVars after cloning.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CoverListDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached references to the table's columns, one per column. The public ...Column
            /// properties and every CoverListRow accessor read these fields, so they must point at
            /// columns in this table's own Columns collection. InitClass sets them when it creates
            /// the columns, and InitVars sets them again by name lookup.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnCoverName;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnLayerNum;
            
            private global::System.Data.DataColumn columnLayerWidth;
            
            private global::System.Data.DataColumn columnBRTFL;
            
            private global::System.Data.DataColumn columnNETFL;
            
            private global::System.Data.DataColumn columnApert;
            
            private global::System.Data.DataColumn columnCircumf;
            
            private global::System.Data.DataColumn columnInsulAreaShort;
            
            private global::System.Data.DataColumn columnInsulVolShort;
            
            private global::System.Data.DataColumn columnRemark;
            
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnCoverID;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Typed counterparts of the base RowChanging, RowChanged, RowDeleting and RowDeleted
            /// events. They are raised only from the On... overrides below, and only when at least
            /// one handler is attached.
            /// </summary>
            public event CoverListRowChangeEventHandler CoverListRowChanging;
            
            public event CoverListRowChangeEventHandler CoverListRowChanged;
            
            public event CoverListRowChangeEventHandler CoverListRowDeleting;
            
            public event CoverListRowChangeEventHandler CoverListRowDeleted;
            
            /// <summary>
            /// Builds an empty table named CoverList with the full column set. InitClass runs
            /// between BeginInit and EndInit, so the table is marked as initializing while its
            /// columns are added.
            /// </summary>
            public CoverListDataTable() {
                this.TableName = "CoverList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies table-level settings from another table: its name, its minimum capacity, and
            /// its case sensitivity and locale when they differ from those of that table's DataSet.
            /// It creates no columns and does not bind the column fields, so a table built this way
            /// has no typed columns until columns are added and InitVars runs. The source table
            /// must belong to a DataSet, because the comparisons read table.DataSet.
            /// </summary>
            internal CoverListDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Case sensitivity is copied only when the source overrides its DataSet's setting;
                // otherwise this table keeps the value it already has.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names, for example "de-DE" against "en-US",
                // and the locale is copied only when the two names differ.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Each ...Column property returns the cached field unchanged. It is null if InitVars
            /// ran on a table that lacks a column of that name.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn CoverNameColumn {
                get {
                    return this.columnCoverName;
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
            
            public global::System.Data.DataColumn LayerWidthColumn {
                get {
                    return this.columnLayerWidth;
                }
            }
            
            public global::System.Data.DataColumn BRTFLColumn {
                get {
                    return this.columnBRTFL;
                }
            }
            
            public global::System.Data.DataColumn NETFLColumn {
                get {
                    return this.columnNETFL;
                }
            }
            
            public global::System.Data.DataColumn ApertColumn {
                get {
                    return this.columnApert;
                }
            }
            
            public global::System.Data.DataColumn CircumfColumn {
                get {
                    return this.columnCircumf;
                }
            }
            
            public global::System.Data.DataColumn InsulAreaShortColumn {
                get {
                    return this.columnInsulAreaShort;
                }
            }
            
            public global::System.Data.DataColumn InsulVolShortColumn {
                get {
                    return this.columnInsulVolShort;
                }
            }
            
            public global::System.Data.DataColumn RemarkColumn {
                get {
                    return this.columnRemark;
                }
            }
            
            public global::System.Data.DataColumn PictureColumn {
                get {
                    return this.columnPicture;
                }
            }
            
            public global::System.Data.DataColumn CoverIDColumn {
                get {
                    return this.columnCoverID;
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
            /// Row count of the table, the same as Rows.Count. Browsable(false) hides it from
            /// designer property grids.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Returns the row at a zero-based position in Rows, cast to the typed row. An index
            /// outside 0 to Count-1 fails inside DataRowCollection rather than here.
            /// </summary>
            public CoverListRow this[int index] {
                get {
                    return ((CoverListRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Attaches a detached row built by NewCoverListRow on this table. Adding a row that
            /// already belongs to a table, this one included, is rejected by DataRowCollection. On
            /// success the row becomes Added and the change events fire.
            /// </summary>
            public void AddCoverListRow(CoverListRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates Rows directly, so foreach over the table yields each CoverListRow as an
            /// object in row order.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// DataTable.Clone builds the new table through CreateInstance and copies the schema
            /// into it without rows. The cast holds because CreateInstance returns a
            /// CoverListDataTable.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                CoverListDataTable cln = ((CoverListDataTable)(base.Clone()));
                // Rebinds the clone's column fields by name to the columns in the clone's own
                // collection. Without this step, the clone's row accessors could use column
                // objects that the clone does not hold.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Used by the base class whenever it needs a fresh table of this type, as in Clone. It
            /// runs the public constructor, so the instance starts with the full column set.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new CoverListDataTable();
            }
            
            /// <summary>
            /// Looks up each column by name in the current Columns collection. The string indexer
            /// of DataColumnCollection returns null for a name that is absent, so a missing column
            /// leaves its field null, and row accessors for that column then fail when called.
            /// </summary>
            internal void InitVars() {
                // The names here must match the names given in InitClass exactly, or Clone would
                // leave the matching fields null.
                this.columnName = base.Columns["Name"];
                this.columnCoverName = base.Columns["CoverName"];
                this.columnMaterial = base.Columns["Material"];
                this.columnLayerNum = base.Columns["LayerNum"];
                this.columnLayerWidth = base.Columns["LayerWidth"];
                this.columnBRTFL = base.Columns["BRTFL"];
                this.columnNETFL = base.Columns["NETFL"];
                this.columnApert = base.Columns["Apert"];
                this.columnCircumf = base.Columns["Circumf"];
                this.columnInsulAreaShort = base.Columns["InsulAreaShort"];
                this.columnInsulVolShort = base.Columns["InsulVolShort"];
                this.columnRemark = base.Columns["Remark"];
                this.columnPicture = base.Columns["Picture"];
                this.columnCoverID = base.Columns["CoverID"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// Creates the columns and adds them in a fixed order, which sets their ordinals: Name
            /// is 0, CoverName 1, and so on up to TreeID at 18. None sets a default value or
            /// forbids nulls, so every column of a new row starts as DBNull.
            /// </summary>
            private void InitClass() {
                // MappingType.Attribute makes each column's value an attribute of the row element
                // when the table is written as XML, rather than a child element. All nineteen
                // columns use it.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnCoverName = new global::System.Data.DataColumn("CoverName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCoverName);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                // LayerNum, CoverID, StryID, BSecID and TreeID are typed int, so their row getters
                // unbox to int. LayerWidth, BRTFL, NETFL, Apert, Circumf, InsulAreaShort and
                // InsulVolShort are typed double. The remaining columns are strings, apart from
                // Picture.
                this.columnLayerNum = new global::System.Data.DataColumn("LayerNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerNum);
                this.columnLayerWidth = new global::System.Data.DataColumn("LayerWidth", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerWidth);
                this.columnBRTFL = new global::System.Data.DataColumn("BRTFL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBRTFL);
                this.columnNETFL = new global::System.Data.DataColumn("NETFL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNETFL);
                this.columnApert = new global::System.Data.DataColumn("Apert", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnApert);
                this.columnCircumf = new global::System.Data.DataColumn("Circumf", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCircumf);
                this.columnInsulAreaShort = new global::System.Data.DataColumn("InsulAreaShort", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulAreaShort);
                this.columnInsulVolShort = new global::System.Data.DataColumn("InsulVolShort", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulVolShort);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRemark);
                // Picture is typed object, so the column accepts any value, and its row getter
                // performs no real type conversion.
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                this.columnCoverID = new global::System.Data.DataColumn("CoverID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCoverID);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStorey = new global::System.Data.DataColumn("Storey", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStorey);
                this.columnBuildSec = new global::System.Data.DataColumn("BuildSec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBuildSec);
                // The last column added, at ordinal 18.
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
            }
            
            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, so the result is always a CoverListRow
            /// and the cast cannot fail. The new row has this table's schema but stays detached
            /// until AddCoverListRow, with every column DBNull until it is set.
            /// </summary>
            public CoverListRow NewCoverListRow() {
                return ((CoverListRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The factory the base class calls for every row it creates for this table, which is
            /// how rows made by NewRow, loading or import all become CoverListRow instances.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CoverListRow(builder);
            }
            
            /// <summary>
            /// Tells the base class which row type this table uses when it creates typed row
            /// arrays.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(CoverListRow);
            }
            
            /// <summary>
            /// Calls the base first, so handlers on the untyped RowChanged event run before the
            /// typed ones. The cast of e.Row holds because this table creates all its rows through
            /// NewRowFromBuilder.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.CoverListRowChanged != null)) {
                    // A new event argument object is built for each raise, holding the changed row
                    // and the action from the base event, for example Add after AddCoverListRow or
                    // Change after a committed property set.
                    this.CoverListRowChanged(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a change is applied. The base handler runs first, then the typed
            /// handlers see the row and the action that is about to happen.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.CoverListRowChanging != null)) {
                    this.CoverListRowChanging(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after a row is deleted. The row passed on is the same row object, now in a
            /// deleted or detached state, so handlers that read its current values can fail.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.CoverListRowDeleted != null)) {
                    this.CoverListRowDeleted(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before a delete takes effect, with the base handler first and then the typed
            /// handlers.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.CoverListRowDeleting != null)) {
                    this.CoverListRowDeleting(this, new CoverListRowChangeEvent(((CoverListRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// DataRowCollection.Remove deletes the row and detaches it from the table at once. It
            /// does not stay in Rows as a Deleted row, so the removal is not kept as a pending
            /// change.
            /// </summary>
            public void RemoveCoverListRow(CoverListRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CoverListRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, cached once so each property can reach its column through the
            /// typed fields without casting Table again.
            /// </summary>
            private CoverListDataTable tableCoverList;
            
            /// <summary>
            /// Called only from the table's NewRowFromBuilder. The builder ties the row to that
            /// table, so this.Table is a CoverListDataTable and the cast cannot fail.
            /// </summary>
            internal CoverListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCoverList = ((CoverListDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each typed getter reads the column value as object and casts it to the property
            /// type. A DBNull value fails that cast, and the getter rethrows it as
            /// StrongTypingException with the original exception kept as the inner one. Call
            /// IsNameNull first when the value may be missing.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message names the column and the table; the same pattern is repeated
                        // in every getter below.
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle CoverList ist DBNull.", e);
                    }
                }
                // Setters write through the DataRow indexer. On a row attached to the table and
                // not in edit mode, each assignment raises the changing and changed events on its
                // own.
                set {
                    this[this.tableCoverList.NameColumn] = value;
                }
            }
            
            public string CoverName {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.CoverNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte CoverName in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.CoverNameColumn] = value;
                }
            }
            
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Material in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.MaterialColumn] = value;
                }
            }
            
            /// <summary>
            /// The stored value is unboxed straight to int. A row whose LayerNum was never set
            /// holds DBNull, so reading it throws StrongTypingException, while SetLayerNumNull
            /// followed by IsLayerNumNull gives true.
            /// </summary>
            public int LayerNum {
                get {
                    try {
                        return ((int)(this[this.tableCoverList.LayerNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerNum in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.LayerNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Double columns follow the same rule: an unset value throws on read instead of
            /// returning 0 or NaN, so a caller must test IsLayerWidthNull to tell "no width" from a
            /// width of 0.
            /// </summary>
            public double LayerWidth {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.LayerWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerWidth in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.LayerWidthColumn] = value;
                }
            }
            
            public double BRTFL {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.BRTFLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BRTFL in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.BRTFLColumn] = value;
                }
            }
            
            public double NETFL {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.NETFLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte NETFL in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.NETFLColumn] = value;
                }
            }
            
            public double Apert {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.ApertColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Apert in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.ApertColumn] = value;
                }
            }
            
            public double Circumf {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.CircumfColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Circumf in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.CircumfColumn] = value;
                }
            }
            
            public double InsulAreaShort {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.InsulAreaShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte InsulAreaShort in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.InsulAreaShortColumn] = value;
                }
            }
            
            public double InsulVolShort {
                get {
                    try {
                        return ((double)(this[this.tableCoverList.InsulVolShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte InsulVolShort in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.InsulVolShortColumn] = value;
                }
            }
            
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Remark in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.RemarkColumn] = value;
                }
            }
            
            /// <summary>
            /// Because the cast is to object, it never fails, so the catch block is never reached.
            /// A null Picture comes back as the DBNull.Value object itself rather than as an
            /// exception, and IsPictureNull is the way to detect it.
            /// </summary>
            public object Picture {
                get {
                    try {
                        return ((object)(this[this.tableCoverList.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Picture in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.PictureColumn] = value;
                }
            }
            
            /// <summary>
            /// CoverID, StryID, BSecID and TreeID are plain int columns with no key or uniqueness
            /// rule in this table, so duplicate values are accepted.
            /// </summary>
            public int CoverID {
                get {
                    try {
                        return ((int)(this[this.tableCoverList.CoverIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte CoverID in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.CoverIDColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableCoverList.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableCoverList.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.BSecIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Storey and BuildSec are stored as strings, separate from the int StryID and BSecID
            /// columns; nothing in this table keeps the two pairs consistent.
            /// </summary>
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableCoverList.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.BuildSecColumn] = value;
                }
            }
            
            /// <summary>
            /// The last typed property. Like the other int properties, it throws
            /// StrongTypingException on a DBNull value.
            /// </summary>
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableCoverList.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle CoverList ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableCoverList.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Each Is...Null method asks the base row whether the current value of the column is
            /// DBNull, without the cast that makes the matching getter throw.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableCoverList.NameColumn);
            }
            
            /// <summary>
            /// Each Set...Null method stores Convert.DBNull, which is DBNull.Value. It raises the
            /// same change events as a normal set, and afterward the matching getter throws until a
            /// real value is stored again.
            /// </summary>
            public void SetNameNull() {
                this[this.tableCoverList.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCoverNameNull() {
                return this.IsNull(this.tableCoverList.CoverNameColumn);
            }
            
            public void SetCoverNameNull() {
                this[this.tableCoverList.CoverNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMaterialNull() {
                return this.IsNull(this.tableCoverList.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableCoverList.MaterialColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNumNull() {
                return this.IsNull(this.tableCoverList.LayerNumColumn);
            }
            
            /// <summary>
            /// Setting an int column to null is done only through this method, since the int-typed
            /// property cannot take null.
            /// </summary>
            public void SetLayerNumNull() {
                this[this.tableCoverList.LayerNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerWidthNull() {
                return this.IsNull(this.tableCoverList.LayerWidthColumn);
            }
            
            public void SetLayerWidthNull() {
                this[this.tableCoverList.LayerWidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBRTFLNull() {
                return this.IsNull(this.tableCoverList.BRTFLColumn);
            }
            
            public void SetBRTFLNull() {
                this[this.tableCoverList.BRTFLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNETFLNull() {
                return this.IsNull(this.tableCoverList.NETFLColumn);
            }
            
            public void SetNETFLNull() {
                this[this.tableCoverList.NETFLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsApertNull() {
                return this.IsNull(this.tableCoverList.ApertColumn);
            }
            
            public void SetApertNull() {
                this[this.tableCoverList.ApertColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCircumfNull() {
                return this.IsNull(this.tableCoverList.CircumfColumn);
            }
            
            public void SetCircumfNull() {
                this[this.tableCoverList.CircumfColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulAreaShortNull() {
                return this.IsNull(this.tableCoverList.InsulAreaShortColumn);
            }
            
            public void SetInsulAreaShortNull() {
                this[this.tableCoverList.InsulAreaShortColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulVolShortNull() {
                return this.IsNull(this.tableCoverList.InsulVolShortColumn);
            }
            
            public void SetInsulVolShortNull() {
                this[this.tableCoverList.InsulVolShortColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRemarkNull() {
                return this.IsNull(this.tableCoverList.RemarkColumn);
            }
            
            public void SetRemarkNull() {
                this[this.tableCoverList.RemarkColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true for a Picture cell holding DBNull, which the Picture getter returns
            /// without throwing.
            /// </summary>
            public bool IsPictureNull() {
                return this.IsNull(this.tableCoverList.PictureColumn);
            }
            
            public void SetPictureNull() {
                this[this.tableCoverList.PictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCoverIDNull() {
                return this.IsNull(this.tableCoverList.CoverIDColumn);
            }
            
            public void SetCoverIDNull() {
                this[this.tableCoverList.CoverIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableCoverList.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableCoverList.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableCoverList.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableCoverList.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableCoverList.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableCoverList.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableCoverList.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableCoverList.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableCoverList.TreeIDColumn);
            }
            
            /// <summary>
            /// Clears TreeID to DBNull, after which IsTreeIDNull returns true and the TreeID getter
            /// throws.
            /// </summary>
            public void SetTreeIDNull() {
                this[this.tableCoverList.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class CoverListRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row the event is about. The argument object keeps the reference only and copies
            /// none of the row's values.
            /// </summary>
            private CoverListRow eventRow;
            
            /// <summary>
            /// What happened to the row, passed on unchanged from the base event, for example Add,
            /// Change, Delete or Commit.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Built by the table's On... overrides, one instance per raise, with the row and the
            /// action taken from the base event arguments.
            /// </summary>
            public CoverListRowChangeEvent(CoverListRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Gives handlers the typed row, so they can read its properties without casting.
            /// </summary>
            public CoverListRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Lets a handler tell apart the kinds of change that arrive through the same event,
            /// such as an add versus a value change.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
