/*
 * Defines a strongly typed ADO.NET table named "WallComp", nested in the Timbers data set, whose
 * rows are WallCompRow objects with eighteen columns of position, length, angle, count, ID and
 * name data. The public constructor builds the schema in InitClass and keeps each DataColumn in a
 * private field. Clone runs InitVars to re-bind those fields by name on the copy. New rows come
 * from NewRow through NewRowFromBuilder, so every row in the table is a WallCompRow. Each
 * DataTable row event is re-raised as a typed event after the base event has run.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WallCompDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field holds the DataColumn of the same name in base.Columns, and the
            /// typed accessors below return it. InitClass sets these fields when the table is built
            /// and InitVars resets them after cloning. If a field and the collection disagree, the
            /// accessors hand out a column that is not part of this table.
            /// </summary>
            private global::System.Data.DataColumn columnPos;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnLengthL;
            
            private global::System.Data.DataColumn columnLengthR;
            
            private global::System.Data.DataColumn columnScetchAngleTop;
            
            private global::System.Data.DataColumn columnScetchAngleBottom;
            
            private global::System.Data.DataColumn column_CNC_Nr;
            
            private global::System.Data.DataColumn columnMachAngleTop;
            
            private global::System.Data.DataColumn columnMachAngleBottom;
            
            private global::System.Data.DataColumn columnCnt;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnWallID;
            
            private global::System.Data.DataColumn columnWallLayerID;
            
            private global::System.Data.DataColumn columnWallAndLayerName;
            
            private global::System.Data.DataColumn columnTreeID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            /// <summary>
            /// These typed events are raised by the OnRow* overrides below, only when a handler is
            /// attached and always after the untyped DataTable event for the same change.
            /// </summary>
            public event WallCompRowChangeEventHandler WallCompRowChanging;
            
            public event WallCompRowChangeEventHandler WallCompRowChanged;
            
            public event WallCompRowChangeEventHandler WallCompRowDeleting;
            
            public event WallCompRowChangeEventHandler WallCompRowDeleted;
            
            /// <summary>
            /// The name is set before BeginInit, and the columns are added between BeginInit and
            /// EndInit, so the whole schema is set up as one initialization.
            /// </summary>
            public WallCompDataTable() {
                this.TableName = "WallComp";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings and creates no columns. CaseSensitive and Locale
            /// are copied only when they differ from the owning DataSet's values, so otherwise the
            /// new table inherits them. For example, a source Locale of de-DE under a DataSet using
            /// en-US is copied. The source table must belong to a DataSet, because table.DataSet is
            /// dereferenced without a check.
            /// </summary>
            internal WallCompDataTable(global::System.Data.DataTable table) {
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
            /// Column accessors return the cached fields. A field is null if InitVars found no
            /// column of that name, because the name indexer of DataColumnCollection returns null
            /// for an unknown name.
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
            
            public global::System.Data.DataColumn LengthLColumn {
                get {
                    return this.columnLengthL;
                }
            }
            
            public global::System.Data.DataColumn LengthRColumn {
                get {
                    return this.columnLengthR;
                }
            }
            
            public global::System.Data.DataColumn ScetchAngleTopColumn {
                get {
                    return this.columnScetchAngleTop;
                }
            }
            
            public global::System.Data.DataColumn ScetchAngleBottomColumn {
                get {
                    return this.columnScetchAngleBottom;
                }
            }
            
            /// <summary>
            /// The accessor keeps the column's leading underscore, so the property name is
            /// "_CNC_Nr" plus "Column".
            /// </summary>
            public global::System.Data.DataColumn _CNC_NrColumn {
                get {
                    return this.column_CNC_Nr;
                }
            }
            
            public global::System.Data.DataColumn MachAngleTopColumn {
                get {
                    return this.columnMachAngleTop;
                }
            }
            
            public global::System.Data.DataColumn MachAngleBottomColumn {
                get {
                    return this.columnMachAngleBottom;
                }
            }
            
            public global::System.Data.DataColumn CntColumn {
                get {
                    return this.columnCnt;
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
            
            public global::System.Data.DataColumn WallIDColumn {
                get {
                    return this.columnWallID;
                }
            }
            
            public global::System.Data.DataColumn WallLayerIDColumn {
                get {
                    return this.columnWallLayerID;
                }
            }
            
            public global::System.Data.DataColumn WallAndLayerNameColumn {
                get {
                    return this.columnWallAndLayerName;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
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
            /// Browsable(false) hides this property from designers and property grids. The value is
            /// simply the number of entries in Rows, which includes rows whose state is Deleted
            /// until changes are accepted.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast holds because rows are created by NewRowFromBuilder. An index outside
            /// 0..Count-1 throws from the Rows indexer.
            /// </summary>
            public WallCompRow this[int index] {
                get {
                    return ((WallCompRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// The row should come from NewWallCompRow. Rows.Add throws if the row already belongs
            /// to this table or another table.
            /// </summary>
            public void AddWallCompRow(WallCompRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Yields the rows as untyped objects in Rows order. Deleted rows that have not been
            /// accepted are included, so callers must check RowState before reading values.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The copy has the same schema but no rows. InitVars then binds the copy's column
            /// fields to the columns actually in its Columns collection, so its typed accessors do
            /// not point at this table's columns.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                WallCompDataTable cln = ((WallCompDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this method when cloning or copying, so it receives a
            /// WallCompDataTable rather than a plain DataTable. This is why the cast in Clone
            /// succeeds.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new WallCompDataTable();
            }
            
            /// <summary>
            /// Looks up every column by its exact name. A column that has been renamed or removed
            /// leaves its field null instead of throwing. Being internal, it can also be called by
            /// other code in the assembly after columns are replaced.
            /// </summary>
            internal void InitVars() {
                this.columnPos = base.Columns["Pos"];
                this.columnName = base.Columns["Name"];
                this.columnLengthL = base.Columns["LengthL"];
                this.columnLengthR = base.Columns["LengthR"];
                this.columnScetchAngleTop = base.Columns["ScetchAngleTop"];
                this.columnScetchAngleBottom = base.Columns["ScetchAngleBottom"];
                this.column_CNC_Nr = base.Columns["_CNC_Nr"];
                this.columnMachAngleTop = base.Columns["MachAngleTop"];
                this.columnMachAngleBottom = base.Columns["MachAngleBottom"];
                this.columnCnt = base.Columns["Cnt"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnWallID = base.Columns["WallID"];
                this.columnWallLayerID = base.Columns["WallLayerID"];
                this.columnWallAndLayerName = base.Columns["WallAndLayerName"];
                this.columnTreeID = base.Columns["TreeID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
            }
            
            /// <summary>
            /// Each column is created with no expression, so it stores plain values.
            /// MappingType.Attribute makes XML reading and writing treat each value as an attribute
            /// of the row element. The types are long for Pos and Cnt, double for lengths and
            /// angles, int for the IDs and _CNC_Nr, and string for names. The order of these Add
            /// calls sets the column ordinals, and every column keeps the DataColumn default of
            /// allowing DBNull.
            /// </summary>
            private void InitClass() {
                this.columnPos = new global::System.Data.DataColumn("Pos", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPos);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnLengthL = new global::System.Data.DataColumn("LengthL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLengthL);
                this.columnLengthR = new global::System.Data.DataColumn("LengthR", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLengthR);
                this.columnScetchAngleTop = new global::System.Data.DataColumn("ScetchAngleTop", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnScetchAngleTop);
                this.columnScetchAngleBottom = new global::System.Data.DataColumn("ScetchAngleBottom", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnScetchAngleBottom);
                this.column_CNC_Nr = new global::System.Data.DataColumn("_CNC_Nr", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.column_CNC_Nr);
                this.columnMachAngleTop = new global::System.Data.DataColumn("MachAngleTop", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMachAngleTop);
                this.columnMachAngleBottom = new global::System.Data.DataColumn("MachAngleBottom", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMachAngleBottom);
                this.columnCnt = new global::System.Data.DataColumn("Cnt", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCnt);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnWallID = new global::System.Data.DataColumn("WallID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallID);
                this.columnWallLayerID = new global::System.Data.DataColumn("WallLayerID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallLayerID);
                this.columnWallAndLayerName = new global::System.Data.DataColumn("WallAndLayerName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallAndLayerName);
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
                this.columnStorey = new global::System.Data.DataColumn("Storey", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStorey);
                this.columnBuildSec = new global::System.Data.DataColumn("BuildSec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBuildSec);
            }
            
            /// <summary>
            /// Returns a detached row that already has this table's schema. The row is not part of
            /// the table until AddWallCompRow is called. The cast is valid because NewRow builds
            /// the row through NewRowFromBuilder.
            /// </summary>
            public WallCompRow NewWallCompRow() {
                return ((WallCompRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The base class calls this whenever it needs a new row object, including while
            /// loading data, so every row it creates is typed.
            /// </summary>
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WallCompRow(builder);
            }
            
            /// <summary>
            /// The base class uses this type when it builds row arrays, so arrays it returns, such
            /// as Select results, hold WallCompRow elements.
            /// </summary>
            protected override global::System.Type GetRowType() {
                return typeof(WallCompRow);
            }
            
            /// <summary>
            /// The base call comes first, so untyped RowChanged handlers run before
            /// WallCompRowChanged handlers. e.Action passes on which kind of change happened, such
            /// as add or change.
            /// </summary>
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.WallCompRowChanged != null)) {
                    this.WallCompRowChanged(this, new WallCompRowChangeEvent(((WallCompRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a proposed change is applied. Typed handlers see the same row and action
            /// as untyped RowChanging handlers, and the untyped handlers run first.
            /// </summary>
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.WallCompRowChanging != null)) {
                    this.WallCompRowChanging(this, new WallCompRowChangeEvent(((WallCompRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs once the row is marked Deleted, so typed handlers receive a row whose current
            /// values can no longer be read.
            /// </summary>
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.WallCompRowDeleted != null)) {
                    this.WallCompRowDeleted(this, new WallCompRowChangeEvent(((WallCompRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the row's state changes to Deleted, so handlers can still read its
            /// current values here.
            /// </summary>
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.WallCompRowDeleting != null)) {
                    this.WallCompRowDeleting(this, new WallCompRowChangeEvent(((WallCompRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove works like Delete followed by AcceptChanges. The row leaves the table at
            /// once and no pending Deleted row is kept for a later update.
            /// </summary>
            public void RemoveWallCompRow(WallCompRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}
