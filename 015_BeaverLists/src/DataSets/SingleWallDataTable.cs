/*
 * Holds the SingleWall table nested in Timbers as a typed DataTable with twenty-one columns, plus
 * the SingleWallRow class whose properties read and write single cells. InitClass creates the
 * columns in a fixed order with their .NET types, and InitVars rebinds the cached column fields by
 * name after Clone. Every table column property and every row value property goes through those
 * fields. Rows come from NewSingleWallRow via NewRowFromBuilder, join through AddSingleWallRow and
 * leave through RemoveSingleWallRow. The base row notifications are forwarded as four typed events
 * carrying a SingleWallRowChangeEvent, and a DBNull cell must be tested with its Is...Null method
 * before its typed property is read.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SingleWallDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each field caches one column so that row properties reach cells by column object
            /// instead of by name. InitClass creates these fields and InitVars rebinds them on a
            /// clone.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnWallName;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnLayerNum;
            
            private global::System.Data.DataColumn columnLayerWidth;
            
            private global::System.Data.DataColumn columnBRTFL;
            
            private global::System.Data.DataColumn columnNETFL;
            
            private global::System.Data.DataColumn columnAperWin;
            
            private global::System.Data.DataColumn columnAperDoor;
            
            private global::System.Data.DataColumn columnAperFree;
            
            private global::System.Data.DataColumn columnWinFlash;
            
            private global::System.Data.DataColumn columnDoorFlash;
            
            private global::System.Data.DataColumn columnInsulAreaShort;
            
            private global::System.Data.DataColumn columnRemark;
            
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnWallID;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Raised from the OnRow overrides after the base handlers have run, with the row
            /// already cast to SingleWallRow.
            /// </summary>
            public event SingleWallRowChangeEventHandler SingleWallRowChanging;
            
            public event SingleWallRowChangeEventHandler SingleWallRowChanged;
            
            public event SingleWallRowChangeEventHandler SingleWallRowDeleting;
            
            public event SingleWallRowChangeEventHandler SingleWallRowDeleted;
            
            /// <summary>
            /// The name SingleWall is set before InitClass adds the columns, and the adding happens
            /// inside BeginInit and EndInit.
            /// </summary>
            public SingleWallDataTable() {
                this.TableName = "SingleWall";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Unlike the public constructor, this one does not call InitClass, so the cached
            /// column fields stay null here and the column properties return null until the fields
            /// are bound.
            /// </summary>
            internal SingleWallDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Each column property returns its cached field as it stands, so it sees whatever
            /// InitClass or InitVars last assigned.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn WallNameColumn {
                get {
                    return this.columnWallName;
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
            
            public global::System.Data.DataColumn AperWinColumn {
                get {
                    return this.columnAperWin;
                }
            }
            
            public global::System.Data.DataColumn AperDoorColumn {
                get {
                    return this.columnAperDoor;
                }
            }
            
            public global::System.Data.DataColumn AperFreeColumn {
                get {
                    return this.columnAperFree;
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
            
            public global::System.Data.DataColumn InsulAreaShortColumn {
                get {
                    return this.columnInsulAreaShort;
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
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Browsable(false) hides this row count from property grids.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Throws when the index is out of range. The cast holds because GetRowType and
            /// NewRowFromBuilder make the rows of this table SingleWallRow objects.
            /// </summary>
            public SingleWallRow this[int index] {
                get {
                    return ((SingleWallRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Takes a detached row from NewSingleWallRow. Adding it raises OnRowChanging and
            /// OnRowChanged with the action Add, so the typed changing and changed events fire for
            /// it.
            /// </summary>
            public void AddSingleWallRow(SingleWallRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates the underlying DataRow objects, so foreach callers must cast each item to
            /// SingleWallRow themselves.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The copy has this table's columns but no rows. InitVars points the copy's cached
            /// fields at its own columns rather than leaving them matched to this table's columns.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                SingleWallDataTable cln = ((SingleWallDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// base.Clone uses this to obtain a SingleWallDataTable, which makes the cast in Clone
            /// succeed.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new SingleWallDataTable();
            }
            
            /// <summary>
            /// Uses the same names InitClass gives the columns. Renaming a column in one place
            /// without the other leaves that field null after a clone.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnWallName = base.Columns["WallName"];
                this.columnMaterial = base.Columns["Material"];
                this.columnLayerNum = base.Columns["LayerNum"];
                this.columnLayerWidth = base.Columns["LayerWidth"];
                this.columnBRTFL = base.Columns["BRTFL"];
                this.columnNETFL = base.Columns["NETFL"];
                this.columnAperWin = base.Columns["AperWin"];
                this.columnAperDoor = base.Columns["AperDoor"];
                this.columnAperFree = base.Columns["AperFree"];
                this.columnWinFlash = base.Columns["WinFlash"];
                this.columnDoorFlash = base.Columns["DoorFlash"];
                this.columnInsulAreaShort = base.Columns["InsulAreaShort"];
                this.columnRemark = base.Columns["Remark"];
                this.columnPicture = base.Columns["Picture"];
                this.columnWallID = base.Columns["WallID"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// Columns are added in this order, giving ordinals 0 for Name through 20 for TreeID.
            /// Each one uses MappingType.Attribute, so XML written from the table stores every
            /// value as an attribute of the row element. The null expression argument means no
            /// column is computed, and with no default set, every cell of a new row starts as
            /// DBNull.
            /// </summary>
            private void InitClass() {
                // Name, WallName, Material, Remark, Storey and BuildSec hold string, so an empty
                // string is a real value and is distinct from DBNull.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnWallName = new global::System.Data.DataColumn("WallName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallName);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                // LayerNum, WallID, StryID, BSecID and TreeID hold int. An untyped assignment such
                // as row["LayerNum"] = "3" is converted by the column to 3, and a value that
                // cannot convert is rejected when it is set.
                this.columnLayerNum = new global::System.Data.DataColumn("LayerNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerNum);
                // The nine columns from LayerWidth through InsulAreaShort hold double. A value of
                // 2 written through the untyped indexer is stored as 2.0, so the typed getters can
                // always unbox a double.
                this.columnLayerWidth = new global::System.Data.DataColumn("LayerWidth", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerWidth);
                this.columnBRTFL = new global::System.Data.DataColumn("BRTFL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBRTFL);
                this.columnNETFL = new global::System.Data.DataColumn("NETFL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNETFL);
                this.columnAperWin = new global::System.Data.DataColumn("AperWin", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAperWin);
                this.columnAperDoor = new global::System.Data.DataColumn("AperDoor", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAperDoor);
                this.columnAperFree = new global::System.Data.DataColumn("AperFree", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAperFree);
                this.columnWinFlash = new global::System.Data.DataColumn("WinFlash", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWinFlash);
                this.columnDoorFlash = new global::System.Data.DataColumn("DoorFlash", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnDoorFlash);
                this.columnInsulAreaShort = new global::System.Data.DataColumn("InsulAreaShort", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulAreaShort);
                this.columnRemark = new global::System.Data.DataColumn("Remark", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRemark);
                // Typed object, so Picture accepts any value without conversion.
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                // InitClass adds no unique or primary-key constraint, so the id columns accept
                // duplicate values as well as DBNull.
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
            /// Returns a detached row with every cell DBNull. It is not in Rows until passed to
            /// AddSingleWallRow, and its typed getters throw until values are assigned.
            /// </summary>
            public SingleWallRow NewSingleWallRow() {
                return ((SingleWallRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base NewRow comes here to build each row, and returning SingleWallRow is what
            /// makes the casts in the indexer and the events valid.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SingleWallRow(builder);
            }
            
            /// <summary>
            /// Tells DataTable which row class this table holds, matching what NewRowFromBuilder
            /// returns.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(SingleWallRow);
            }
            
            /// <summary>
            /// The base handler runs first so plain RowChanged subscribers are notified.
            /// SingleWallRowChanged is raised only when it has subscribers, and e.Action carries
            /// what happened, for example Add or Change.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.SingleWallRowChanged != null)) {
                    this.SingleWallRowChanged(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Forwards the notification raised before a change is applied to the row, with the
            /// same row cast and action as the other overrides.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.SingleWallRowChanging != null)) {
                    this.SingleWallRowChanging(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised once the row is deleted. Its current values can no longer be read, so the
            /// typed getters throw DeletedRowInaccessibleException, which the StrongTypingException
            /// wrappers do not catch.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.SingleWallRowDeleted != null)) {
                    this.SingleWallRowDeleted(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the deletion, while the row still has its current values, so handlers
            /// can still read them through the typed properties here.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.SingleWallRowDeleting != null)) {
                    this.SingleWallRowDeleting(this, new SingleWallRowChangeEvent(((SingleWallRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts the deletion at once. Both delete events
            /// fire, and no row in the Deleted state remains for later change tracking.
            /// </summary>
            public void RemoveSingleWallRow(SingleWallRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SingleWallRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table is kept already cast, so every property can reach its column
            /// objects without a cast or a name lookup.
            /// </summary>
            private SingleWallDataTable tableSingleWall;
            
            /// <summary>
            /// Reached through the table's NewRowFromBuilder, where Table is a SingleWallDataTable,
            /// so the cast holds.
            /// </summary>
            internal SingleWallRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSingleWall = ((SingleWallDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each getter reads the cell through the cached column and casts it. A DBNull cell
            /// fails the cast with InvalidCastException, which is rethrown as StrongTypingException
            /// with a message naming the column and table and with the original exception as its
            /// inner exception.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Since the column type matches the property type, a DBNull cell is what
                        // leads here. For example, reading Name on a fresh row before assigning it
                        // throws this exception.
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                // Setters write through the DataRow indexer, which checks the value against the
                // column type. For a row already in the table, the write raises the change events
                // that SingleWallDataTable forwards.
                set {
                    this[this.tableSingleWall.NameColumn] = value;
                }
            }
            
            public string WallName {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.WallNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WallName in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.WallNameColumn] = value;
                }
            }
            
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Material in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.MaterialColumn] = value;
                }
            }
            
            /// <summary>
            /// The unboxing cast needs a boxed int, which this int column stores, so only a DBNull
            /// cell throws. Test IsLayerNumNull first when the value may be missing.
            /// </summary>
            public int LayerNum {
                get {
                    try {
                        return ((int)(this[this.tableSingleWall.LayerNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerNum in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.LayerNumColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the stored double. A cell set through the untyped indexer as 5 was stored as
            /// 5.0 and reads back as 5.0.
            /// </summary>
            public double LayerWidth {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.LayerWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte LayerWidth in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.LayerWidthColumn] = value;
                }
            }
            
            /// <summary>
            /// Follows the same double pattern: a DBNull cell becomes StrongTypingException, and
            /// any stored double is returned unchanged.
            /// </summary>
            public double BRTFL {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.BRTFLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BRTFL in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.BRTFLColumn] = value;
                }
            }
            
            public double NETFL {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.NETFLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte NETFL in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.NETFLColumn] = value;
                }
            }
            
            public double AperWin {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.AperWinColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AperWin in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.AperWinColumn] = value;
                }
            }
            
            public double AperDoor {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.AperDoorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AperDoor in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.AperDoorColumn] = value;
                }
            }
            
            public double AperFree {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.AperFreeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte AperFree in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.AperFreeColumn] = value;
                }
            }
            
            public double WinFlash {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.WinFlashColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WinFlash in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.WinFlashColumn] = value;
                }
            }
            
            public double DoorFlash {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.DoorFlashColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte DoorFlash in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.DoorFlashColumn] = value;
                }
            }
            
            public double InsulAreaShort {
                get {
                    try {
                        return ((double)(this[this.tableSingleWall.InsulAreaShortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte InsulAreaShort in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.InsulAreaShortColumn] = value;
                }
            }
            
            public string Remark {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.RemarkColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Remark in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.RemarkColumn] = value;
                }
            }
            
            /// <summary>
            /// A cast to object cannot fail, so this catch is never reached. A null cell returns
            /// DBNull.Value itself instead of throwing, and callers must use IsPictureNull or test
            /// the result for DBNull.
            /// </summary>
            public object Picture {
                get {
                    try {
                        // Returns the stored object as it is, with no conversion or copy made in
                        // this getter.
                        return ((object)(this[this.tableSingleWall.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Picture in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.PictureColumn] = value;
                }
            }
            
            /// <summary>
            /// The value is returned as stored. InitClass puts no uniqueness rule on this column,
            /// so two rows can report the same WallID.
            /// </summary>
            public int WallID {
                get {
                    try {
                        return ((int)(this[this.tableSingleWall.WallIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte WallID in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.WallIDColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableSingleWall.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableSingleWall.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.BSecIDColumn] = value;
                }
            }
            
            /// <summary>
            /// An empty string is returned as a value. Only a DBNull cell throws here, so
            /// IsStoreyNull is false for an empty Storey.
            /// </summary>
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableSingleWall.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.BuildSecColumn] = value;
                }
            }
            
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableSingleWall.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle SingleWall ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableSingleWall.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Tests the cell for DBNull without casting, so it does not throw for a missing value.
            /// Call it before reading Name when the cell may be empty.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableSingleWall.NameColumn);
            }
            
            /// <summary>
            /// Writes Convert.DBNull, which is DBNull.Value. Afterwards IsNameNull returns true and
            /// the Name getter throws until a string is assigned again.
            /// </summary>
            public void SetNameNull() {
                this[this.tableSingleWall.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallNameNull() {
                return this.IsNull(this.tableSingleWall.WallNameColumn);
            }
            
            public void SetWallNameNull() {
                this[this.tableSingleWall.WallNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMaterialNull() {
                return this.IsNull(this.tableSingleWall.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableSingleWall.MaterialColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// For example, after SetLayerNumNull this returns true, and LayerNum throws
            /// StrongTypingException until a number is assigned.
            /// </summary>
            public bool IsLayerNumNull() {
                return this.IsNull(this.tableSingleWall.LayerNumColumn);
            }
            
            /// <summary>
            /// Goes through the same indexer as the setter, so on an attached row this also raises
            /// the change events.
            /// </summary>
            public void SetLayerNumNull() {
                this[this.tableSingleWall.LayerNumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerWidthNull() {
                return this.IsNull(this.tableSingleWall.LayerWidthColumn);
            }
            
            public void SetLayerWidthNull() {
                this[this.tableSingleWall.LayerWidthColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBRTFLNull() {
                return this.IsNull(this.tableSingleWall.BRTFLColumn);
            }
            
            public void SetBRTFLNull() {
                this[this.tableSingleWall.BRTFLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNETFLNull() {
                return this.IsNull(this.tableSingleWall.NETFLColumn);
            }
            
            public void SetNETFLNull() {
                this[this.tableSingleWall.NETFLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAperWinNull() {
                return this.IsNull(this.tableSingleWall.AperWinColumn);
            }
            
            public void SetAperWinNull() {
                this[this.tableSingleWall.AperWinColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAperDoorNull() {
                return this.IsNull(this.tableSingleWall.AperDoorColumn);
            }
            
            public void SetAperDoorNull() {
                this[this.tableSingleWall.AperDoorColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAperFreeNull() {
                return this.IsNull(this.tableSingleWall.AperFreeColumn);
            }
            
            public void SetAperFreeNull() {
                this[this.tableSingleWall.AperFreeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWinFlashNull() {
                return this.IsNull(this.tableSingleWall.WinFlashColumn);
            }
            
            public void SetWinFlashNull() {
                this[this.tableSingleWall.WinFlashColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsDoorFlashNull() {
                return this.IsNull(this.tableSingleWall.DoorFlashColumn);
            }
            
            public void SetDoorFlashNull() {
                this[this.tableSingleWall.DoorFlashColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulAreaShortNull() {
                return this.IsNull(this.tableSingleWall.InsulAreaShortColumn);
            }
            
            public void SetInsulAreaShortNull() {
                this[this.tableSingleWall.InsulAreaShortColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRemarkNull() {
                return this.IsNull(this.tableSingleWall.RemarkColumn);
            }
            
            public void SetRemarkNull() {
                this[this.tableSingleWall.RemarkColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The only check that signals an empty Picture by a boolean, because the Picture
            /// getter returns DBNull.Value instead of throwing.
            /// </summary>
            public bool IsPictureNull() {
                return this.IsNull(this.tableSingleWall.PictureColumn);
            }
            
            public void SetPictureNull() {
                this[this.tableSingleWall.PictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallIDNull() {
                return this.IsNull(this.tableSingleWall.WallIDColumn);
            }
            
            public void SetWallIDNull() {
                this[this.tableSingleWall.WallIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableSingleWall.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableSingleWall.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableSingleWall.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableSingleWall.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableSingleWall.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableSingleWall.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableSingleWall.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableSingleWall.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableSingleWall.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableSingleWall.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SingleWallRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row and the action are set once in the constructor and exposed only through
            /// read-only properties.
            /// </summary>
            private SingleWallRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Each OnRow override of SingleWallDataTable creates one of these, passing the row
            /// cast from the base event arguments along with the action.
            /// </summary>
            public SingleWallRowChangeEvent(SingleWallRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public SingleWallRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// The DataRowAction passed on unchanged from the base event, such as Add, Change or
            /// Delete.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
