/*
 * Exposes the Shifters table nested in Timbers as a DataTable with nineteen typed column
 * properties, each returning a cached column field. InitVars fills those fields by looking the
 * columns up by name. Clone calls InitVars so a copy's properties point at the copy's own columns.
 * CreateInstance lets the base DataTable produce ShiftersDataTable instances. Count, the indexer,
 * AddShiftersRow and GetEnumerator pass straight through to Rows, and the indexer casts each row
 * to ShiftersRow on the way out.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ShiftersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event ShiftersRowChangeEventHandler ShiftersRowChanging;
            
            public event ShiftersRowChangeEventHandler ShiftersRowChanged;
            
            public event ShiftersRowChangeEventHandler ShiftersRowDeleting;
            
            public event ShiftersRowChangeEventHandler ShiftersRowDeleted;
            
            /// <summary>
            /// The name is set first, then InitClass runs between BeginInit and EndInit, so the
            /// table is fully initialized before the constructor returns.
            /// </summary>
            public ShiftersDataTable() {
                this.TableName = "Shifters";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings, not columns or rows: the name, the minimum
            /// capacity, and CaseSensitive and Locale where they differ from the owning data set.
            /// The source table's DataSet must not be null, because both comparisons read it.
            /// </summary>
            internal ShiftersDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // An equal CaseSensitive value is not assigned, so this table's flag is set
                // explicitly only when the source table differed from its data set.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their culture names from ToString. For example, a table
                // at de-DE inside a data set at en-US has de-DE copied over, while equal names
                // leave this table's Locale as it is.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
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
            
            public global::System.Data.DataColumn OffSetHorizColumn {
                get {
                    return this.columnOffSetHoriz;
                }
            }
            
            public global::System.Data.DataColumn OffSetPitchColumn {
                get {
                    return this.columnOffSetPitch;
                }
            }
            
            public global::System.Data.DataColumn ScetchAngleTopColumn {
                get {
                    return this.columnScetchAngleTop;
                }
            }
            
            public global::System.Data.DataColumn ScetchAngleSideColumn {
                get {
                    return this.columnScetchAngleSide;
                }
            }
            
            /// <summary>
            /// The column itself is named CNC-Nr, as InitVars shows, and a C# identifier cannot
            /// contain the hyphen.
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
            
            public global::System.Data.DataColumn MachAngleSideColumn {
                get {
                    return this.columnMachAngleSide;
                }
            }
            
            public global::System.Data.DataColumn CntColumn {
                get {
                    return this.columnCnt;
                }
            }
            
            public global::System.Data.DataColumn RoofPartNameColumn {
                get {
                    return this.columnRoofPartName;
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
            
            public global::System.Data.DataColumn LayerColumn {
                get {
                    return this.columnLayer;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Browsable(false) keeps this property out of property grids and designers.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// An index outside 0 to Count-1 makes the Rows indexer throw, and the cast fails for
            /// any row that is not a ShiftersRow.
            /// </summary>
            public ShiftersRow this[int index] {
                get {
                    return ((ShiftersRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Rows.Add throws if the row already belongs to a table, so each row can be added
            /// once.
            /// </summary>
            public void AddShiftersRow(ShiftersRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Lets foreach run over the table itself, yielding the rows in their current order
            /// typed as object.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone builds the copy through CreateInstance and gives it this table's schema
            /// without rows. InitVars then rebinds the copy's column fields by name so its typed
            /// properties refer to its own columns.
            /// </summary>
            public override global::System.Data.DataTable Clone() {
                ShiftersDataTable cln = ((ShiftersDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Base-class operations that make a new table, such as Clone, get this type back,
            /// which the cast in Clone depends on.
            /// </summary>
            protected override global::System.Data.DataTable CreateInstance() {
                return new ShiftersDataTable();
            }
            
            /// <summary>
            /// A name lookup that finds no column yields null, so a table lacking one of these
            /// columns leaves the matching property returning null.
            /// </summary>
            internal void InitVars() {
                this.columnPos = base.Columns["Pos"];
                this.columnName = base.Columns["Name"];
                this.columnLengthL = base.Columns["LengthL"];
                this.columnLengthR = base.Columns["LengthR"];
                this.columnOffSetHoriz = base.Columns["OffSetHoriz"];
                this.columnOffSetPitch = base.Columns["OffSetPitch"];
                this.columnScetchAngleTop = base.Columns["ScetchAngleTop"];
                this.columnScetchAngleSide = base.Columns["ScetchAngleSide"];
                this.column_CNC_Nr = base.Columns["CNC-Nr"];
                this.columnMachAngleTop = base.Columns["MachAngleTop"];
                this.columnMachAngleSide = base.Columns["MachAngleSide"];
                this.columnCnt = base.Columns["Cnt"];
                this.columnRoofPartName = base.Columns["RoofPartName"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnLayer = base.Columns["Layer"];
                this.columnTreeID = base.Columns["TreeID"];
            }
        }
    }
}
