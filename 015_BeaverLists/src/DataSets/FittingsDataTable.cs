/*
 * Defines a typed table with fourteen columns named Name, Material, Size, OtherSpec, Unit, Value,
 * Cnt, IsAttribute, UserData, StryID, BSecID, Storey, BuildSec and TreeID, together with its row
 * type and event-argument type, nested in the partial Timbers class. InitClass creates the columns
 * once and caches them in fields. Every row property and every null helper goes through those
 * fields, so they must match the table's Columns, which is why Clone rebinds them through
 * InitVars. Rows are made by NewFittingsRow through NewRowFromBuilder and attached with
 * AddFittingsRow. The four row change and delete notifications are re-raised as typed events when
 * handlers are attached.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FittingsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Column references shared by the Column getters and by every FittingsRow accessor.
            /// InitClass fills them for a new table and InitVars refills them by name after a
            /// clone.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnSize;
            
            private global::System.Data.DataColumn columnOtherSpec;
            
            private global::System.Data.DataColumn columnUnit;
            
            /// <summary>
            /// Column of type double. Note the separate Cnt column, which holds a long.
            /// </summary>
            private global::System.Data.DataColumn columnValue;
            
            private global::System.Data.DataColumn columnCnt;
            
            /// <summary>
            /// Column of type bool. Like the others, it has no default, so the flag starts as
            /// DBNull rather than false.
            /// </summary>
            private global::System.Data.DataColumn columnIsAttribute;
            
            /// <summary>
            /// Column of type object, so any value can be stored in it without conversion.
            /// </summary>
            private global::System.Data.DataColumn columnUserData;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// Typed counterparts of the base row events. They are raised only from the OnRow
            /// overrides, after the base events.
            /// </summary>
            public event FittingsRowChangeEventHandler FittingsRowChanging;
            
            public event FittingsRowChangeEventHandler FittingsRowChanged;
            
            public event FittingsRowChangeEventHandler FittingsRowDeleting;
            
            public event FittingsRowChangeEventHandler FittingsRowDeleted;
            
            /// <summary>
            /// Creates the fourteen columns between BeginInit and EndInit, so initialization
            /// completes only once they are all present. The table name is fixed as "Fittings".
            /// </summary>
            public FittingsDataTable() {
                this.TableName = "Fittings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Takes over name, case sensitivity, locale and minimum capacity from an existing
            /// table, but builds no columns, so the column fields stay null until InitVars runs.
            /// The source table must belong to a DataSet, because its DataSet is read here.
            /// </summary>
            internal FittingsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // Settings that equal the DataSet's own values are not copied, so this table keeps
                // its defaults for them.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // The comparison uses the culture name strings, so "en-US" against "en-US" counts
                // as equal even for distinct CultureInfo objects.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Returns the cached column object, for example for DataRow.IsNull, for a sort or
            /// filter, or to bind a grid column.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn MaterialColumn {
                get {
                    return this.columnMaterial;
                }
            }
            
            public global::System.Data.DataColumn SizeColumn {
                get {
                    return this.columnSize;
                }
            }
            
            public global::System.Data.DataColumn OtherSpecColumn {
                get {
                    return this.columnOtherSpec;
                }
            }
            
            public global::System.Data.DataColumn UnitColumn {
                get {
                    return this.columnUnit;
                }
            }
            
            /// <summary>
            /// Returns the double column named "Value". Do not confuse it with a row's cell values
            /// in general.
            /// </summary>
            public global::System.Data.DataColumn ValueColumn {
                get {
                    return this.columnValue;
                }
            }
            
            /// <summary>
            /// Returns the long column that backs FittingsRow.Cnt.
            /// </summary>
            public global::System.Data.DataColumn CntColumn {
                get {
                    return this.columnCnt;
                }
            }
            
            /// <summary>
            /// Returns the bool column behind FittingsRow.IsAttribute. Its null check is the
            /// IsIsAttributeNull method.
            /// </summary>
            public global::System.Data.DataColumn IsAttributeColumn {
                get {
                    return this.columnIsAttribute;
                }
            }
            
            /// <summary>
            /// Returns the object-typed column behind FittingsRow.UserData.
            /// </summary>
            public global::System.Data.DataColumn UserDataColumn {
                get {
                    return this.columnUserData;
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
            /// Counts every entry in Rows, including rows marked Deleted but not yet accepted. The
            /// Browsable attribute hides the property from property browsers.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Valid indexes run from 0 to Count - 1; others throw from the collection indexer. The
            /// cast holds because every row here is created by NewRowFromBuilder.
            /// </summary>
            public FittingsRow this[int index] {
                get {
                    return ((FittingsRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Expects a detached row from NewFittingsRow. Rows.Add rejects a row that is already
            /// in a table, and its column constraints are checked when the row is added.
            /// </summary>
            public void AddFittingsRow(FittingsRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates Rows in order as untyped objects. Callers using foreach must cast each
            /// item to FittingsRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The clone comes from CreateInstance with the copied schema. InitVars rebinds all
            /// fourteen fields by name so that the clone's typed accessors use the clone's own
            /// columns.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                FittingsDataTable cln = ((FittingsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Ensures that base operations which create a new table of the same kind, such as
            /// Clone, produce a FittingsDataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new FittingsDataTable();
            }
            
            /// <summary>
            /// Each lookup name must equal the name used in InitClass. A column missing from
            /// Columns leaves its field null, and every accessor for that column then fails.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnMaterial = base.Columns["Material"];
                this.columnSize = base.Columns["Size"];
                this.columnOtherSpec = base.Columns["OtherSpec"];
                this.columnUnit = base.Columns["Unit"];
                this.columnValue = base.Columns["Value"];
                this.columnCnt = base.Columns["Cnt"];
                this.columnIsAttribute = base.Columns["IsAttribute"];
                this.columnUserData = base.Columns["UserData"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnTreeID = base.Columns["TreeID"];
            }
            
            /// <summary>
            /// The add order fixes the ordinals: Name 0, Material 1, Size 2, OtherSpec 3, Unit 4,
            /// Value 5, Cnt 6, IsAttribute 7, UserData 8, StryID 9, BSecID 10, Storey 11, BuildSec
            /// 12, TreeID 13. None of the columns gets a default or an expression, so all fourteen
            /// cells of a new row start as DBNull.
            /// </summary>
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                this.columnSize = new global::System.Data.DataColumn("Size", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSize);
                this.columnOtherSpec = new global::System.Data.DataColumn("OtherSpec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOtherSpec);
                this.columnUnit = new global::System.Data.DataColumn("Unit", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUnit);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                // Cnt is stored as a 64-bit integer, so counts beyond int range fit. An int
                // assigned through the Cnt property is widened to long before it is stored.
                this.columnCnt = new global::System.Data.DataColumn("Cnt", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCnt);
                this.columnIsAttribute = new global::System.Data.DataColumn("IsAttribute", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnIsAttribute);
                // With MappingType.Attribute, like every column here, this object column is
                // written as an XML attribute of the row element.
                this.columnUserData = new global::System.Data.DataColumn("UserData", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUserData);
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
            /// The row comes from NewRowFromBuilder and is detached until AddFittingsRow is called.
            /// Example: set Name to "A" and Cnt to 3 and add the row. Cnt then reads 3, while Value
            /// still throws StrongTypingException because its cell is DBNull.
            /// </summary>
            public FittingsRow NewFittingsRow() {
                return ((FittingsRow)(this.NewRow()));
            }
            
            /// <summary>
            /// DataTable calls this whenever it creates a row, so every row of the table is a
            /// FittingsRow. The casts in the indexer and in the event overrides depend on this.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FittingsRow(builder);
            }
            
            /// <summary>
            /// Reports FittingsRow as the row type, matching what NewRowFromBuilder creates.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(FittingsRow);
            }
            
            /// <summary>
            /// The base event fires first, and the typed event follows only when at least one
            /// handler is attached. No event argument is allocated otherwise.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.FittingsRowChanged != null)) {
                    this.FittingsRowChanged(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the change is committed. The event argument carries the pending
            /// DataRowAction.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.FittingsRowChanging != null)) {
                    this.FittingsRowChanging(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised after the row is marked Deleted, so the row's current values can no longer be
            /// read through the typed properties.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.FittingsRowDeleted != null)) {
                    this.FittingsRowDeleted(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Raised before the row is marked Deleted, so handlers can still read its values.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.FittingsRowDeleting != null)) {
                    this.FittingsRowDeleting(this, new FittingsRowChangeEvent(((FittingsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row from Rows entirely, leaving no Deleted row behind for change
            /// tracking, unlike DataRow.Delete. The row must belong to this table.
            /// </summary>
            public void RemoveFittingsRow(FittingsRow row) {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FittingsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// The owning table, kept typed so that each accessor can reach its column field
            /// directly.
            /// </summary>
            private FittingsDataTable tableFittings;
            
            /// <summary>
            /// Rows are created only through the table's NewRowFromBuilder. The builder links the
            /// row to its table before this body runs, so Table is available here.
            /// </summary>
            internal FittingsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFittings = ((FittingsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Reading a DBNull cell makes the string cast throw InvalidCastException, which is
            /// rethrown as StrongTypingException with the cause as the inner exception. An empty
            /// Name therefore throws instead of returning null; test IsNameNull first.
            /// </summary>
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFittings.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Name in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// The same null rule applies to every text column here: Material, Size, OtherSpec,
            /// Unit, Storey and BuildSec all throw on DBNull.
            /// </summary>
            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableFittings.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Material in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.MaterialColumn] = value;
                }
            }
            
            public string Size {
                get {
                    try {
                        return ((string)(this[this.tableFittings.SizeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Size in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.SizeColumn] = value;
                }
            }
            
            public string OtherSpec {
                get {
                    try {
                        return ((string)(this[this.tableFittings.OtherSpecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte OtherSpec in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.OtherSpecColumn] = value;
                }
            }
            
            public string Unit {
                get {
                    try {
                        return ((string)(this[this.tableFittings.UnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Unit in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.UnitColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the stored double. A DBNull cell throws StrongTypingException rather than
            /// reading as 0.
            /// </summary>
            public double Value {
                get {
                    try {
                        return ((double)(this[this.tableFittings.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Value in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// The column type is long, so the stored value unboxes as long; for example a stored 3
            /// reads back as 3L. A DBNull cell throws instead of reading as 0.
            /// </summary>
            public long Cnt {
                get {
                    try {
                        return ((long)(this[this.tableFittings.CntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Cnt in Tabelle Fittings ist DBNull.", e);
                    }
                }
                // Writing through the DataRow indexer raises RowChanging and RowChanged when the
                // row is attached and not inside an edit.
                set {
                    this[this.tableFittings.CntColumn] = value;
                }
            }
            
            /// <summary>
            /// An unset flag is DBNull, not false, so reading it throws StrongTypingException. Use
            /// IsIsAttributeNull to tell an unset flag from false.
            /// </summary>
            public bool IsAttribute {
                get {
                    try {
                        return ((bool)(this[this.tableFittings.IsAttributeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte IsAttribute in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.IsAttributeColumn] = value;
                }
            }
            
            /// <summary>
            /// A cast to object cannot fail, so an empty cell comes back as DBNull.Value instead of
            /// throwing. Callers should test IsUserDataNull or compare with DBNull.Value.
            /// </summary>
            public object UserData {
                get {
                    try {
                        return ((object)(this[this.tableFittings.UserDataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte UserData in Tabelle Fittings ist DBNull.", e);
                    }
                }
                // Stores any object, since the column type is object.
                set {
                    this[this.tableFittings.UserDataColumn] = value;
                }
            }
            
            /// <summary>
            /// StryID, BSecID and TreeID read their int cells the same way, and each throws on
            /// DBNull instead of returning 0.
            /// </summary>
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableFittings.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte StryID in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableFittings.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BSecID in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.BSecIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableFittings.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte Storey in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableFittings.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte BuildSec in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.BuildSecColumn] = value;
                }
            }
            
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableFittings.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert f\u00fcr Spalte TreeID in Tabelle Fittings ist DBNull.", e);
                    }
                }
                set {
                    this[this.tableFittings.TreeIDColumn] = value;
                }
            }
            
            /// <summary>
            /// Each of the fourteen columns has an Is...Null and Set...Null pair. These check for
            /// DBNull and store DBNull in the cell.
            /// </summary>
            public bool IsNameNull() {
                return this.IsNull(this.tableFittings.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableFittings.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMaterialNull() {
                return this.IsNull(this.tableFittings.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableFittings.MaterialColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSizeNull() {
                return this.IsNull(this.tableFittings.SizeColumn);
            }
            
            public void SetSizeNull() {
                this[this.tableFittings.SizeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsOtherSpecNull() {
                return this.IsNull(this.tableFittings.OtherSpecColumn);
            }
            
            public void SetOtherSpecNull() {
                this[this.tableFittings.OtherSpecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsUnitNull() {
                return this.IsNull(this.tableFittings.UnitColumn);
            }
            
            public void SetUnitNull() {
                this[this.tableFittings.UnitColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsValueNull() {
                return this.IsNull(this.tableFittings.ValueColumn);
            }
            
            public void SetValueNull() {
                this[this.tableFittings.ValueColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCntNull() {
                return this.IsNull(this.tableFittings.CntColumn);
            }
            
            /// <summary>
            /// Clears Cnt. Afterwards the Cnt getter throws until a number is stored again.
            /// </summary>
            public void SetCntNull() {
                this[this.tableFittings.CntColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The method name doubles the "Is" because the column itself is named IsAttribute.
            /// </summary>
            public bool IsIsAttributeNull() {
                return this.IsNull(this.tableFittings.IsAttributeColumn);
            }
            
            public void SetIsAttributeNull() {
                this[this.tableFittings.IsAttributeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsUserDataNull() {
                return this.IsNull(this.tableFittings.UserDataColumn);
            }
            
            /// <summary>
            /// Stores DBNull in UserData. After this the UserData getter returns DBNull.Value
            /// rather than throwing.
            /// </summary>
            public void SetUserDataNull() {
                this[this.tableFittings.UserDataColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableFittings.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableFittings.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableFittings.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableFittings.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableFittings.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableFittings.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableFittings.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableFittings.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableFittings.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableFittings.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FittingsRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// Keeps the row and the DataRowAction passed to the typed Fittings events. Both are
            /// set in the constructor and only exposed through getters.
            /// </summary>
            private FittingsRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public FittingsRowChangeEvent(FittingsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public FittingsRow Row {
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
