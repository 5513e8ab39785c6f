/*
 * Defines the typed table and row for roof parts, nested in the partial Timbers class, plus the
 * event-argument type that carries a roof-parts row and its DataRowAction. The table keeps one
 * private field per column and exposes each through a read-only property. InitVars binds those
 * fields by looking up column names in the base Columns collection, so it has to run before any
 * property or row accessor that goes through a column field is used, and it runs again on every
 * Clone. The row class checks and clears single columns through the table's column properties, and
 * ValuesNull scans every column of type double to tell whether the row holds any non-zero number.
 */
namespace BeaverLists.DataSets {
    
    public partial class Timbers {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RoofPartsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column field stays null until InitVars finds a column of the matching name in
            /// Columns; every property and row accessor below reads these fields, so an unbound
            /// field passes a null column to the DataRow calls.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnRough;
            
            private global::System.Data.DataColumn columnRoughPicture;
            
            private global::System.Data.DataColumn columnSight;
            
            private global::System.Data.DataColumn columnSightPicture;
            
            private global::System.Data.DataColumn columnInsul;
            
            private global::System.Data.DataColumn columnInsulPicture;
            
            private global::System.Data.DataColumn columnInsulWithoutBeam;
            
            private global::System.Data.DataColumn columnInsulCollars;
            
            private global::System.Data.DataColumn columnInsulCollarsPicture;
            
            private global::System.Data.DataColumn columnInsulCollarsWithoutBeam;
            
            private global::System.Data.DataColumn columnTile;
            
            private global::System.Data.DataColumn columnTilePicture;
            
            private global::System.Data.DataColumn columnSum;
            
            private global::System.Data.DataColumn columnVergeL;
            
            private global::System.Data.DataColumn columnVergeR;
            
            private global::System.Data.DataColumn columnEave;
            
            private global::System.Data.DataColumn columnRigde;
            
            private global::System.Data.DataColumn columnPentRidge;
            
            private global::System.Data.DataColumn columnBruch;
            
            private global::System.Data.DataColumn columnHip;
            
            private global::System.Data.DataColumn columnValley;
            
            private global::System.Data.DataColumn columnSuspens;
            
            private global::System.Data.DataColumn columnBatten;
            
            private global::System.Data.DataColumn columnCounterBat;
            
            private global::System.Data.DataColumn columnValleyPlank;
            
            private global::System.Data.DataColumn columnVerfHip;
            
            private global::System.Data.DataColumn columnHoleEdge;
            
            private global::System.Data.DataColumn columnOtherEdge;
            
            private global::System.Data.DataColumn columnExtra;
            
            private global::System.Data.DataColumn columnAdditnl;
            
            private global::System.Data.DataColumn columnAperture;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnangVergL;
            
            private global::System.Data.DataColumn columnangVergR;
            
            private global::System.Data.DataColumn columnangEaveL;
            
            private global::System.Data.DataColumn columnangEaveR;
            
            private global::System.Data.DataColumn columnWallJoint;
            
            private global::System.Data.DataColumn columnSightRoof;
            
            private global::System.Data.DataColumn columnSightRoofPicture;
            
            private global::System.Data.DataColumn columnTreeID;
            
            /// <summary>
            /// These four typed events share a handler type; subscribing to them alone does not add
            /// them to the base DataTable's RowChanging, RowChanged, RowDeleting and RowDeleted
            /// events.
            /// </summary>
            public event RoofPartsRowChangeEventHandler RoofPartsRowChanging;
            
            public event RoofPartsRowChangeEventHandler RoofPartsRowChanged;
            
            public event RoofPartsRowChangeEventHandler RoofPartsRowDeleting;
            
            public event RoofPartsRowChangeEventHandler RoofPartsRowDeleted;
            
            public RoofPartsDataTable() {
                // The name is set before initialisation so the table already carries its
                // "RoofParts" name while its columns are built.
                this.TableName = "RoofParts";
                // BeginInit and EndInit enclose InitClass so the table handles all of its column
                // setup as one initialisation batch.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only the table-level settings of an existing table; columns are not copied
            /// here, so the column fields stay null until InitVars runs on this instance.
            /// </summary>
            internal RoofPartsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive and Locale are copied only when the source table differs from its
                // DataSet; otherwise this table keeps following the setting of the DataSet it
                // belongs to.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string form, so two culture objects that have the
                // same name count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                // MinimumCapacity is only a starting size for row storage; copying it does not
                // copy any rows.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Each column property returns the bound field unchanged, so it is null whenever
            /// InitVars found no column of that name.
            /// </summary>
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            public global::System.Data.DataColumn RoughColumn {
                get {
                    return this.columnRough;
                }
            }
            
            public global::System.Data.DataColumn RoughPictureColumn {
                get {
                    return this.columnRoughPicture;
                }
            }
            
            public global::System.Data.DataColumn SightColumn {
                get {
                    return this.columnSight;
                }
            }
            
            public global::System.Data.DataColumn SightPictureColumn {
                get {
                    return this.columnSightPicture;
                }
            }
            
            public global::System.Data.DataColumn InsulColumn {
                get {
                    return this.columnInsul;
                }
            }
            
            public global::System.Data.DataColumn InsulPictureColumn {
                get {
                    return this.columnInsulPicture;
                }
            }
            
            /// <summary>
            /// This property is named InsulColumnWithoutBeam rather than InsulWithoutBeamColumn,
            /// and the row accessors for that column use this name.
            /// </summary>
            public global::System.Data.DataColumn InsulColumnWithoutBeam {
                get {
                    return this.columnInsulWithoutBeam;
                }
            }
            
            public global::System.Data.DataColumn InsulCollarsColumn {
                get {
                    return this.columnInsulCollars;
                }
            }
            
            public global::System.Data.DataColumn InsulCollarsPictureColumn {
                get {
                    return this.columnInsulCollarsPicture;
                }
            }
            
            public global::System.Data.DataColumn InsulCollarsWithoutBeamColumn {
                get {
                    return this.columnInsulCollarsWithoutBeam;
                }
            }
            
            public global::System.Data.DataColumn TileColumn {
                get {
                    return this.columnTile;
                }
            }
            
            public global::System.Data.DataColumn TilePictureColumn {
                get {
                    return this.columnTilePicture;
                }
            }
            
            public global::System.Data.DataColumn SumColumn {
                get {
                    return this.columnSum;
                }
            }
            
            public global::System.Data.DataColumn VergeLColumn {
                get {
                    return this.columnVergeL;
                }
            }
            
            public global::System.Data.DataColumn VergeRColumn {
                get {
                    return this.columnVergeR;
                }
            }
            
            public global::System.Data.DataColumn EaveColumn {
                get {
                    return this.columnEave;
                }
            }
            
            public global::System.Data.DataColumn RigdeColumn {
                get {
                    return this.columnRigde;
                }
            }
            
            public global::System.Data.DataColumn PentRidgeColumn {
                get {
                    return this.columnPentRidge;
                }
            }
            
            public global::System.Data.DataColumn BruchColumn {
                get {
                    return this.columnBruch;
                }
            }
            
            public global::System.Data.DataColumn HipColumn {
                get {
                    return this.columnHip;
                }
            }
            
            public global::System.Data.DataColumn ValleyColumn {
                get {
                    return this.columnValley;
                }
            }
            
            public global::System.Data.DataColumn SuspensColumn {
                get {
                    return this.columnSuspens;
                }
            }
            
            public global::System.Data.DataColumn BattenColumn {
                get {
                    return this.columnBatten;
                }
            }
            
            public global::System.Data.DataColumn CounterBatColumn {
                get {
                    return this.columnCounterBat;
                }
            }
            
            public global::System.Data.DataColumn ValleyPlankColumn {
                get {
                    return this.columnValleyPlank;
                }
            }
            
            public global::System.Data.DataColumn VerfHipColumn {
                get {
                    return this.columnVerfHip;
                }
            }
            
            public global::System.Data.DataColumn HoleEdgeColumn {
                get {
                    return this.columnHoleEdge;
                }
            }
            
            public global::System.Data.DataColumn OtherEdgeColumn {
                get {
                    return this.columnOtherEdge;
                }
            }
            
            public global::System.Data.DataColumn ExtraColumn {
                get {
                    return this.columnExtra;
                }
            }
            
            public global::System.Data.DataColumn AdditnlColumn {
                get {
                    return this.columnAdditnl;
                }
            }
            
            public global::System.Data.DataColumn ApertureColumn {
                get {
                    return this.columnAperture;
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
            
            public global::System.Data.DataColumn angVergLColumn {
                get {
                    return this.columnangVergL;
                }
            }
            
            public global::System.Data.DataColumn angVergRColumn {
                get {
                    return this.columnangVergR;
                }
            }
            
            public global::System.Data.DataColumn angEaveLColumn {
                get {
                    return this.columnangEaveL;
                }
            }
            
            public global::System.Data.DataColumn angEaveRColumn {
                get {
                    return this.columnangEaveR;
                }
            }
            
            /// <summary>
            /// The last three column properties start with a lower-case letter, matching the
            /// lower-case column names that InitVars looks up.
            /// </summary>
            public global::System.Data.DataColumn wallJointColumn {
                get {
                    return this.columnWallJoint;
                }
            }
            
            public global::System.Data.DataColumn sightRoofColumn {
                get {
                    return this.columnSightRoof;
                }
            }
            
            public global::System.Data.DataColumn sightRoofPictureColumn {
                get {
                    return this.columnSightRoofPicture;
                }
            }
            
            public global::System.Data.DataColumn TreeIDColumn {
                get {
                    return this.columnTreeID;
                }
            }
            
            /// <summary>
            /// Browsable(false) keeps this property out of designer property grids; it returns the
            /// same number as Rows.Count.
            /// </summary>
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Casts the row at the given position to the typed row; a position outside zero to
            /// Count minus one makes Rows throw, so callers loop from 0 to Count - 1.
            /// </summary>
            public RoofPartsRow this[int index] {
                get {
                    return ((RoofPartsRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Adds a row to Rows; Rows.Add rejects a null row, a row already in this table and a
            /// row that belongs to another table.
            /// </summary>
            public void AddRoofPartsRow(RoofPartsRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Enumerates Rows, so each item comes out as an object and a foreach over this table
            /// must declare or cast its variable as RoofPartsRow.
            /// </summary>
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            public override global::System.Data.DataTable Clone() {
                // The base Clone copies the schema and no data, building the new table through
                // CreateInstance, which is why the cast to RoofPartsDataTable holds.
                RoofPartsDataTable cln = ((RoofPartsDataTable)(base.Clone()));
                // Rebinds the copy's column fields to its own Columns, so that every column
                // property of the copy returns a column held by the copy rather than one held by
                // the original.
                cln.InitVars();
                return cln;
            }
            
            protected override global::System.Data.DataTable CreateInstance() {
                // Lets the base class create new empty tables of this typed class instead of a
                // plain DataTable.
                return new RoofPartsDataTable();
            }
            
            /// <summary>
            /// Resolves each field by exact column name; a name that is not in Columns leaves that
            /// field null without raising an error. Column fields are set only here and in the code
            /// that builds the columns.
            /// </summary>
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnRough = base.Columns["Rough"];
                this.columnRoughPicture = base.Columns["RoughPicture"];
                this.columnSight = base.Columns["Sight"];
                this.columnSightPicture = base.Columns["SightPicture"];
                this.columnInsul = base.Columns["Insul"];
                this.columnInsulPicture = base.Columns["InsulPicture"];
                this.columnInsulWithoutBeam = base.Columns["InsulWithoutBeam"];
                this.columnInsulCollars = base.Columns["InsulCollars"];
                this.columnInsulCollarsPicture = base.Columns["InsulCollarsPicture"];
                this.columnInsulCollarsWithoutBeam = base.Columns["InsulCollarsWithoutBeam"];
                this.columnTile = base.Columns["Tile"];
                this.columnTilePicture = base.Columns["TilePicture"];
                this.columnSum = base.Columns["Sum"];
                this.columnVergeL = base.Columns["VergeL"];
                this.columnVergeR = base.Columns["VergeR"];
                this.columnEave = base.Columns["Eave"];
                this.columnRigde = base.Columns["Rigde"];
                this.columnPentRidge = base.Columns["PentRidge"];
                this.columnBruch = base.Columns["Bruch"];
                this.columnHip = base.Columns["Hip"];
                this.columnValley = base.Columns["Valley"];
                this.columnSuspens = base.Columns["Suspens"];
                this.columnBatten = base.Columns["Batten"];
                this.columnCounterBat = base.Columns["CounterBat"];
                this.columnValleyPlank = base.Columns["ValleyPlank"];
                this.columnVerfHip = base.Columns["VerfHip"];
                this.columnHoleEdge = base.Columns["HoleEdge"];
                this.columnOtherEdge = base.Columns["OtherEdge"];
                this.columnExtra = base.Columns["Extra"];
                this.columnAdditnl = base.Columns["Additnl"];
                this.columnAperture = base.Columns["Aperture"];
                this.columnStryID = base.Columns["StryID"];
                this.columnBSecID = base.Columns["BSecID"];
                this.columnStorey = base.Columns["Storey"];
                this.columnBuildSec = base.Columns["BuildSec"];
                this.columnangVergL = base.Columns["angVergL"];
                this.columnangVergR = base.Columns["angVergR"];
                this.columnangEaveL = base.Columns["angEaveL"];
                this.columnangEaveR = base.Columns["angEaveR"];
                // The field is named with a capital letter but the column it looks up is
                // "wallJoint", with a lower-case first letter; the same applies to the two
                // sightRoof columns below.
                this.columnWallJoint = base.Columns["wallJoint"];
                this.columnSightRoof = base.Columns["sightRoof"];
                this.columnSightRoofPicture = base.Columns["sightRoofPicture"];
                this.columnTreeID = base.Columns["TreeID"];
            }
        }
        
        public partial class RoofPartsRow {
            
            /// <summary>
            /// True when none of the value columns holds a value other than 0.
            /// </summary>
            public bool ValuesNull() {
                // Goes through every column of the table, so the result does not depend on a fixed
                // list of value columns.
                foreach (global::System.Data.DataColumn col in this.tableRoofParts.Columns) {
                    // Only columns typed as double count; DBNull and exactly 0 are passed over,
                    // and anything else, NaN included, ends the scan with false. For example,
                    // Rough = 0, Sum = DBNull and Batten = 2.5 returns false at Batten. Columns of
                    // other types are skipped whatever they hold.
                    if ((col.DataType == typeof(double)) && !this.IsNull(col) && ((double)(this[col]) != 0)) {
                        return false;
                    }
                }
                // Reached when no double column holds a non-zero value, which includes a table
                // that has no double columns at all.
                return true;
            }
            
            /// <summary>
            /// Each Is...Null method checks a single column through the table's column property,
            /// and each Set...Null method stores DBNull.Value in that column, the same value the
            /// Is...Null check tests for.
            /// </summary>
            public bool IsSightPictureNull() {
                return this.IsNull(this.tableRoofParts.SightPictureColumn);
            }
            
            public void SetSightPictureNull() {
                // Writing through the DataRow indexer counts as an edit, so the table raises its
                // usual row-change events and the column's own rules, such as AllowDBNull, can
                // reject the null.
                this[this.tableRoofParts.SightPictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulNull() {
                return this.IsNull(this.tableRoofParts.InsulColumn);
            }
            
            public void SetInsulNull() {
                this[this.tableRoofParts.InsulColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulPictureNull() {
                return this.IsNull(this.tableRoofParts.InsulPictureColumn);
            }
            
            public void SetInsulPictureNull() {
                this[this.tableRoofParts.InsulPictureColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The column comes from the InsulColumnWithoutBeam property, whose name differs from
            /// the other column properties.
            /// </summary>
            public bool IsInsulWithoutBeamNull() {
                return this.IsNull(this.tableRoofParts.InsulColumnWithoutBeam);
            }
            
            public void SetInsulWithoutBeamNull() {
                this[this.tableRoofParts.InsulColumnWithoutBeam] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulCollarsNull() {
                return this.IsNull(this.tableRoofParts.InsulCollarsColumn);
            }
            
            public void SetInsulCollarsNull() {
                this[this.tableRoofParts.InsulCollarsColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulCollarsPictureNull() {
                return this.IsNull(this.tableRoofParts.InsulCollarsPictureColumn);
            }
            
            public void SetInsulCollarsPictureNull() {
                this[this.tableRoofParts.InsulCollarsPictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsInsulCollarsWithoutBeamNull() {
                return this.IsNull(this.tableRoofParts.InsulCollarsWithoutBeamColumn);
            }
            
            public void SetInsulCollarsWithoutBeamNull() {
                this[this.tableRoofParts.InsulCollarsWithoutBeamColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTileNull() {
                return this.IsNull(this.tableRoofParts.TileColumn);
            }
            
            public void SetTileNull() {
                this[this.tableRoofParts.TileColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsTilePictureNull() {
                return this.IsNull(this.tableRoofParts.TilePictureColumn);
            }
            
            public void SetTilePictureNull() {
                this[this.tableRoofParts.TilePictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSumNull() {
                return this.IsNull(this.tableRoofParts.SumColumn);
            }
            
            public void SetSumNull() {
                this[this.tableRoofParts.SumColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsVergeLNull() {
                return this.IsNull(this.tableRoofParts.VergeLColumn);
            }
            
            public void SetVergeLNull() {
                this[this.tableRoofParts.VergeLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsVergeRNull() {
                return this.IsNull(this.tableRoofParts.VergeRColumn);
            }
            
            public void SetVergeRNull() {
                this[this.tableRoofParts.VergeRColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsEaveNull() {
                return this.IsNull(this.tableRoofParts.EaveColumn);
            }
            
            public void SetEaveNull() {
                this[this.tableRoofParts.EaveColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRigdeNull() {
                return this.IsNull(this.tableRoofParts.RigdeColumn);
            }
            
            public void SetRigdeNull() {
                this[this.tableRoofParts.RigdeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsPentRidgeNull() {
                return this.IsNull(this.tableRoofParts.PentRidgeColumn);
            }
            
            public void SetPentRidgeNull() {
                this[this.tableRoofParts.PentRidgeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBruchNull() {
                return this.IsNull(this.tableRoofParts.BruchColumn);
            }
            
            public void SetBruchNull() {
                this[this.tableRoofParts.BruchColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHipNull() {
                return this.IsNull(this.tableRoofParts.HipColumn);
            }
            
            public void SetHipNull() {
                this[this.tableRoofParts.HipColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsValleyNull() {
                return this.IsNull(this.tableRoofParts.ValleyColumn);
            }
            
            public void SetValleyNull() {
                this[this.tableRoofParts.ValleyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSuspensNull() {
                return this.IsNull(this.tableRoofParts.SuspensColumn);
            }
            
            public void SetSuspensNull() {
                this[this.tableRoofParts.SuspensColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBattenNull() {
                return this.IsNull(this.tableRoofParts.BattenColumn);
            }
            
            public void SetBattenNull() {
                this[this.tableRoofParts.BattenColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCounterBatNull() {
                return this.IsNull(this.tableRoofParts.CounterBatColumn);
            }
            
            public void SetCounterBatNull() {
                this[this.tableRoofParts.CounterBatColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsValleyPlankNull() {
                return this.IsNull(this.tableRoofParts.ValleyPlankColumn);
            }
            
            public void SetValleyPlankNull() {
                this[this.tableRoofParts.ValleyPlankColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsVerfHipNull() {
                return this.IsNull(this.tableRoofParts.VerfHipColumn);
            }
            
            public void SetVerfHipNull() {
                this[this.tableRoofParts.VerfHipColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsHoleEdgeNull() {
                return this.IsNull(this.tableRoofParts.HoleEdgeColumn);
            }
            
            public void SetHoleEdgeNull() {
                this[this.tableRoofParts.HoleEdgeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsOtherEdgeNull() {
                return this.IsNull(this.tableRoofParts.OtherEdgeColumn);
            }
            
            public void SetOtherEdgeNull() {
                this[this.tableRoofParts.OtherEdgeColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsExtraNull() {
                return this.IsNull(this.tableRoofParts.ExtraColumn);
            }
            
            public void SetExtraNull() {
                this[this.tableRoofParts.ExtraColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsAdditnlNull() {
                return this.IsNull(this.tableRoofParts.AdditnlColumn);
            }
            
            public void SetAdditnlNull() {
                this[this.tableRoofParts.AdditnlColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsApertureNull() {
                return this.IsNull(this.tableRoofParts.ApertureColumn);
            }
            
            public void SetApertureNull() {
                this[this.tableRoofParts.ApertureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStryIDNull() {
                return this.IsNull(this.tableRoofParts.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableRoofParts.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableRoofParts.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableRoofParts.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableRoofParts.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableRoofParts.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableRoofParts.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableRoofParts.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsangVergLNull() {
                return this.IsNull(this.tableRoofParts.angVergLColumn);
            }
            
            public void SetangVergLNull() {
                this[this.tableRoofParts.angVergLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsangVergRNull() {
                return this.IsNull(this.tableRoofParts.angVergRColumn);
            }
            
            public void SetangVergRNull() {
                this[this.tableRoofParts.angVergRColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsangEaveLNull() {
                return this.IsNull(this.tableRoofParts.angEaveLColumn);
            }
            
            public void SetangEaveLNull() {
                this[this.tableRoofParts.angEaveLColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsangEaveRNull() {
                return this.IsNull(this.tableRoofParts.angEaveRColumn);
            }
            
            public void SetangEaveRNull() {
                this[this.tableRoofParts.angEaveRColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// The method names use WallJoint and SightRoof, while the column properties they read
            /// are wallJointColumn, sightRoofColumn and sightRoofPictureColumn.
            /// </summary>
            public bool IsWallJointNull() {
                return this.IsNull(this.tableRoofParts.wallJointColumn);
            }
            
            public void SetWallJointNull() {
                this[this.tableRoofParts.wallJointColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSightRoofNull() {
                return this.IsNull(this.tableRoofParts.sightRoofColumn);
            }
            
            public void SetSightRoofNull() {
                this[this.tableRoofParts.sightRoofColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSightRoofPictureNull() {
                return this.IsNull(this.tableRoofParts.sightRoofPictureColumn);
            }
            
            public void SetSightRoofPictureNull() {
                this[this.tableRoofParts.sightRoofPictureColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// TreeID is checked and cleared in the same way as the other columns; no special
            /// handling is applied to it here.
            /// </summary>
            public bool IsTreeIDNull() {
                return this.IsNull(this.tableRoofParts.TreeIDColumn);
            }
            
            public void SetTreeIDNull() {
                this[this.tableRoofParts.TreeIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        public class RoofPartsRowChangeEvent : global::System.EventArgs {
            
            /// <summary>
            /// The row and the action are set once by the constructor and only read afterwards, so
            /// handlers cannot replace them.
            /// </summary>
            private RoofPartsRow eventRow;
            
            /// <summary>
            /// Holds the DataRowAction value that the constructor receives, such as Add, Change or
            /// Delete.
            /// </summary>
            private global::System.Data.DataRowAction eventAction;
            
            /// <summary>
            /// Stores both arguments as given; a null row is not rejected and is later returned
            /// unchanged by Row.
            /// </summary>
            public RoofPartsRowChangeEvent(RoofPartsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            /// <summary>
            /// Returns the same row object that was passed to the constructor.
            /// </summary>
            public RoofPartsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            /// <summary>
            /// Returns the action passed to the constructor, which lets one handler tell the
            /// different kinds of change apart.
            /// </summary>
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
