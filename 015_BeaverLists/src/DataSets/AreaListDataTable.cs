/*
 * Defines a typed table of area list rows nested in the Timbers data set. It keeps 25 column
 * fields, exposes each through a read-only property and gives typed access to its rows. The public
 * constructor names the table "AreaList" and sets it up between BeginInit and EndInit. The
 * internal constructor copies only the name and table-level settings from another table. InitVars
 * binds the column fields to the Columns collection by name, and Clone calls it after the base
 * copy. Counting, indexing, adding and enumerating all go through the inherited Rows collection.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AreaListDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field caches a DataColumn so the typed properties below skip a name
            /// lookup on every access; InitVars sets these fields by looking the columns up by
            /// name.
            /// </summary>
            private global::System.Data.DataColumn columnNumber;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnArea;
            
            private global::System.Data.DataColumn columnAreaComp;
            
            private global::System.Data.DataColumn columnAreaNetto;
            
            private global::System.Data.DataColumn columnAreaBrutto;
            
            private global::System.Data.DataColumn columnApertureQm;
            
            private global::System.Data.DataColumn columnCircumference;
            
            private global::System.Data.DataColumn columnApertureCnt;
            
            private global::System.Data.DataColumn columnMaterial;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecName;
            
            private global::System.Data.DataColumn columnStryName;
            
            private global::System.Data.DataColumn columnLayerNum;
            
            private global::System.Data.DataColumn columnLayerName;
            
            private global::System.Data.DataColumn columnSubstractArea;
            
            private global::System.Data.DataColumn columnPicture;
            
            private global::System.Data.DataColumn columnPictureView;
            
            private global::System.Data.DataColumn columnTreeID;
            
            private global::System.Data.DataColumn columnListTreeIDs;
            
            private global::System.Data.DataColumn columnElemCount;
            
            private global::System.Data.DataColumn columnThick;
            
            private global::System.Data.DataColumn columnLength;
            
            private global::System.Data.DataColumn columnWidth;
            
            /// <summary>
            /// Change and delete events typed to AreaListRow, so handlers receive the typed row
            /// rather than a plain DataRow.
            /// </summary>
            public event AreaListRowChangeEventHandler AreaListRowChanging;
            
            public event AreaListRowChangeEventHandler AreaListRowChanged;
            
            public event AreaListRowChangeEventHandler AreaListRowDeleting;
            
            public event AreaListRowChangeEventHandler AreaListRowDeleted;
            
            /// <summary>
            /// BeginInit and EndInit bracket the column setup in InitClass, so the table treats
            /// those schema changes as one initialization step instead of handling each added
            /// column separately.
            /// </summary>
            public AreaListDataTable() {
                this.TableName = "AreaList";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only the table name, MinimumCapacity and, where they differ from the source's
            /// data set, CaseSensitive and Locale; no columns or rows are copied here. The source
            /// table must belong to a DataSet, because table.DataSet is read without a null check.
            /// </summary>
            internal AreaListDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // The value is copied only when it differs from the data set's own setting, so a
                // table that matches its data set keeps following the data set's value instead of
                // pinning an explicit one.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names rather than by reference, so two
                // CultureInfo objects for the same culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Returns the cached field, which stays null until InitVars or InitClass has set it;
            /// the same holds for every column property below.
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
            
            public global::System.Data.DataColumn AreaColumn {
                get {
                    return this.columnArea;
                }
            }
            
            public global::System.Data.DataColumn AreaCompColumn {
                get {
                    return this.columnAreaComp;
                }
            }
            
            public global::System.Data.DataColumn AreaNettoColumn {
                get {
                    return this.columnAreaNetto;
                }
            }
            
            public global::System.Data.DataColumn AreaBruttoColumn {
                get {
                    return this.columnAreaBrutto;
                }
            }
            
            public global::System.Data.DataColumn ApertureQmColumn {
                get {
                    return this.columnApertureQm;
                }
            }
            
            public global::System.Data.DataColumn CircumferenceColumn {
                get {
                    return this.columnCircumference;
                }
            }
            
            public global::System.Data.DataColumn ApertureCntColumn {
                get {
                    return this.columnApertureCnt;
                }
            }
            
            public global::System.Data.DataColumn MaterialColumn {
                get {
                    return this.columnMaterial;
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
            
            public global::System.Data.DataColumn SubstractAreaColumn {
                get {
                    return this.columnSubstractArea;
                }
            }
            
            public global::System.Data.DataColumn PictureColumn {
                get {
                    return this.columnPicture;
                }
            }
            
            public global::System.Data.DataColumn PictureViewColumn {
                get {
                    return this.columnPictureView;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            public global::System.Data.DataColumn ListTreeIDsColumn {
                get {
                    return this.columnListTreeIDs;
                }
            }
            
            public global::System.Data.DataColumn ElemCountColumn {
                get {
                    return this.columnElemCount;
                }
            }
            
            public global::System.Data.DataColumn ThickColumn {
                get {
                    return this.columnThick;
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
            
            /// <summary>
            /// Hidden from property browsers. It always equals Rows.Count, so it is zero for an
            /// empty table.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given position to AreaListRow. An index outside 0 to Count
            /// minus one makes the Rows collection throw, and Rows only holds rows of this table's
            /// own row type.
            /// </summary>
            public AreaListRow this[int index] {
                get {
                    return ((AreaListRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Rows.Add throws if the row already belongs to this or another table, so each row can
            /// be added only once.
            /// </summary>
            public void AddAreaListRow(AreaListRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Yields rows in Rows order as untyped objects, so callers using foreach over the
            /// table must cast or declare the loop variable as AreaListRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone copies the schema into a new instance made by CreateInstance. InitVars
            /// then points the column fields at the clone's own Columns collection; without it the
            /// clone's typed properties could refer to columns that are not in the clone.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                AreaListDataTable cln = ((AreaListDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Overridden so that base.Clone and other base-class copies build an AreaListDataTable
            /// rather than a plain DataTable.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new AreaListDataTable();
            }
            
            /// <summary>
            /// Looks each column up by name in the current Columns collection. The
            /// DataColumnCollection string indexer returns null for a name it cannot find, so a
            /// missing column leaves its field and property null instead of throwing. Call this
            /// again whenever the column objects are replaced, as Clone does.
            /// </summary>
            internal void InitVars() {
                this.columnNumber = base.Columns["Number"];
                this.columnName = base.Columns["Name"];
                this.columnArea = base.Columns["Area"];
                // The lookup string is "Areacomp" while the field and property use AreaComp, so
                // renaming the column means editing this string too; the other lookup strings
                // match their property names.
                this.columnAreaComp = base.Columns["Areacomp"];
                this.columnAreaNetto = base.Columns["AreaNetto"];
                this.columnAreaBrutto = base.Columns["AreaBrutto"];
                this.columnApertureQm = base.Columns["ApertureQm"];
                this.columnCircumference = base.Columns["Circumference"];
                this.columnApertureCnt = base.Columns["ApertureCnt"];
                this.columnMaterial = base.Columns["Material"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecName = base.Columns["BSecName"];
                this.columnStryName = base.Columns["StryName"];
                this.columnLayerNum = base.Columns["LayerNum"];
                this.columnLayerName = base.Columns["LayerName"];
                this.columnSubstractArea = base.Columns["SubstractArea"];
                this.columnPicture = base.Columns["Picture"];
                this.columnPictureView = base.Columns["PictureView"];
                this.columnTreeID = base.Columns["TreeID"];
                this.columnListTreeIDs = base.Columns["ListTreeIDs"];
                this.columnElemCount = base.Columns["ElemCount"];
                this.columnThick = base.Columns["Thick"];
                this.columnLength = base.Columns["Length"];
                // Width is the last of the 25 lookups. A new column needs its own field, property
                // and line here, or its property stays null.
                this.columnWidth = base.Columns["Width"];
            }
        }
    }
}
