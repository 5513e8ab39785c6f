namespace BeaverLists.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Diagnostics.DebuggerStepThrough()]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class Timbers : global::System.Data.DataSet {
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class ShiftersDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPos;
            
            private global::System.Data.DataColumn columnName;
            
            private global::System.Data.DataColumn columnLengthL;
            
            private global::System.Data.DataColumn columnLengthR;
            
            private global::System.Data.DataColumn columnOffSetHoriz;
            
            private global::System.Data.DataColumn columnOffSetPitch;
            
            private global::System.Data.DataColumn columnScetchAngleTop;
            
            private global::System.Data.DataColumn columnScetchAngleSide;
            
            private global::System.Data.DataColumn column_CNC_Nr;
            
            private global::System.Data.DataColumn columnMachAngleTop;
            
            private global::System.Data.DataColumn columnMachAngleSide;
            
            private global::System.Data.DataColumn columnCnt;
            
            private global::System.Data.DataColumn columnRoofPartName;
            
            private global::System.Data.DataColumn columnStryID;
            
            private global::System.Data.DataColumn columnBSecID;
            
            private global::System.Data.DataColumn columnStorey;
            
            private global::System.Data.DataColumn columnBuildSec;
            
            private global::System.Data.DataColumn columnTreeID;
            
            private global::System.Data.DataColumn columnLayer;
            
            private void InitClass() {
                this.columnPos = new global::System.Data.DataColumn("Pos", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPos);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnLengthL = new global::System.Data.DataColumn("LengthL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLengthL);
                this.columnLengthR = new global::System.Data.DataColumn("LengthR", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLengthR);
                this.columnOffSetHoriz = new global::System.Data.DataColumn("OffSetHoriz", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOffSetHoriz);
                this.columnOffSetPitch = new global::System.Data.DataColumn("OffSetPitch", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOffSetPitch);
                this.columnScetchAngleTop = new global::System.Data.DataColumn("ScetchAngleTop", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnScetchAngleTop);
                this.columnScetchAngleSide = new global::System.Data.DataColumn("ScetchAngleSide", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnScetchAngleSide);
                this.column_CNC_Nr = new global::System.Data.DataColumn("CNC-Nr", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.column_CNC_Nr);
                this.columnMachAngleTop = new global::System.Data.DataColumn("MachAngleTop", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMachAngleTop);
                this.columnMachAngleSide = new global::System.Data.DataColumn("MachAngleSide", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMachAngleSide);
                this.columnCnt = new global::System.Data.DataColumn("Cnt", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCnt);
                this.columnRoofPartName = new global::System.Data.DataColumn("RoofPartName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRoofPartName);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStorey = new global::System.Data.DataColumn("Storey", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStorey);
                this.columnBuildSec = new global::System.Data.DataColumn("BuildSec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBuildSec);
                this.columnLayer = new global::System.Data.DataColumn("Layer", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayer);
                this.columnPos.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLengthL.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLengthR.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnOffSetHoriz.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnOffSetPitch.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnScetchAngleTop.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnScetchAngleSide.Namespace = "http://tempuri.org/Timbers.xsd";
                this.column_CNC_Nr.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnMachAngleTop.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnMachAngleSide.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnCnt.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnRoofPartName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStryID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBSecID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStorey.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBuildSec.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLayer.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
                this.columnTreeID.Namespace = "http://tempuri.org/Timbers.xsd";
            }
            
            public ShiftersRow NewShiftersRow() {
                return ((ShiftersRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ShiftersRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(ShiftersRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ShiftersRowChanged != null)) {
                    this.ShiftersRowChanged(this, new ShiftersRowChangeEvent(((ShiftersRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ShiftersRowChanging != null)) {
                    this.ShiftersRowChanging(this, new ShiftersRowChangeEvent(((ShiftersRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ShiftersRowDeleted != null)) {
                    this.ShiftersRowDeleted(this, new ShiftersRowChangeEvent(((ShiftersRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ShiftersRowDeleting != null)) {
                    this.ShiftersRowDeleting(this, new ShiftersRowChangeEvent(((ShiftersRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveShiftersRow(ShiftersRow row) {
                this.Rows.Remove(row);
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class WallCompRow : global::System.Data.DataRow {
            
            private WallCompDataTable tableWallComp;
            
            internal WallCompRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWallComp = ((WallCompDataTable)(this.Table));
            }

            public long Pos {
                get {
                    try {
                        return ((long)(this[this.tableWallComp.PosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.PosColumn] = value;
                }
            }
            
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableWallComp.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.NameColumn] = value;
                }
            }
            
            public double LengthL {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.LengthLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.LengthLColumn] = value;
                }
            }

            public double LengthR {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.LengthRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.LengthRColumn] = value;
                }
            }
            
            public double ScetchAngleTop {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.ScetchAngleTopColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.ScetchAngleTopColumn] = value;
                }
            }
            
            public double ScetchAngleBottom {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.ScetchAngleBottomColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.ScetchAngleBottomColumn] = value;
                }
            }
            
            public int _CNC_Nr {
                get {
                    try {
                        return ((int)(this[this.tableWallComp._CNC_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp._CNC_NrColumn] = value;
                }
            }
            
            public double MachAngleTop {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.MachAngleTopColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.MachAngleTopColumn] = value;
                }
            }
            
            public double MachAngleBottom {
                get {
                    try {
                        return ((double)(this[this.tableWallComp.MachAngleBottomColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.MachAngleBottomColumn] = value;
                }
            }
            
            public long Cnt {
                get {
                    try {
                        return ((long)(this[this.tableWallComp.CntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.CntColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableWallComp.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableWallComp.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.BSecIDColumn] = value;
                }
            }
            
            public int WallID {
                get {
                    try {
                        return ((int)(this[this.tableWallComp.WallIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.WallIDColumn] = value;
                }
            }

            public int WallLayerID {
                get {
                    try {
                        return ((int)(this[this.tableWallComp.WallLayerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.WallLayerIDColumn] = value;
                }
            }
            
            public string WallAndLayerName {
                get {
                    try {
                        return ((string)(this[this.tableWallComp.WallAndLayerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.WallAndLayerNameColumn] = value;
                }
            }
            
            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableWallComp.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.TreeIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableWallComp.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.StoreyColumn] = value;
                }
            }

            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableWallComp.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableWallComp.BuildSecColumn] = value;
                }
            }
            
            public bool IsPosNull() {
                return this.IsNull(this.tableWallComp.PosColumn);
            }
            
            public void SetPosNull() {
                this[this.tableWallComp.PosColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableWallComp.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableWallComp.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLengthLNull() {
                return this.IsNull(this.tableWallComp.LengthLColumn);
            }
            
            public void SetLengthLNull() {
                this[this.tableWallComp.LengthLColumn] = global::System.Convert.DBNull;
            }

            public bool IsLengthRNull() {
                return this.IsNull(this.tableWallComp.LengthRColumn);
            }
            
            public void SetLengthRNull() {
                this[this.tableWallComp.LengthRColumn] = global::System.Convert.DBNull;
            }

            public bool IsScetchAngleTopNull() {
                return this.IsNull(this.tableWallComp.ScetchAngleTopColumn);
            }
            
            public void SetScetchAngleTopNull() {
                this[this.tableWallComp.ScetchAngleTopColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsScetchAngleBottomNull() {
                return this.IsNull(this.tableWallComp.ScetchAngleBottomColumn);
            }
            
            public void SetScetchAngleBottomNull() {
                this[this.tableWallComp.ScetchAngleBottomColumn] = global::System.Convert.DBNull;
            }
            
            public bool Is_CNC_NrNull() {
                return this.IsNull(this.tableWallComp._CNC_NrColumn);
            }
            
            public void Set_CNC_NrNull() {
                this[this.tableWallComp._CNC_NrColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMachAngleTopNull() {
                return this.IsNull(this.tableWallComp.MachAngleTopColumn);
            }
            
            public void SetMachAngleTopNull() {
                this[this.tableWallComp.MachAngleTopColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMachAngleBottomNull() {
                return this.IsNull(this.tableWallComp.MachAngleBottomColumn);
            }
            
            public void SetMachAngleBottomNull() {
                this[this.tableWallComp.MachAngleBottomColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCntNull() {
                return this.IsNull(this.tableWallComp.CntColumn);
            }
            
            public void SetCntNull() {
                this[this.tableWallComp.CntColumn] = global::System.Convert.DBNull;
            }

            public bool IsStryIDNull() {
                return this.IsNull(this.tableWallComp.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableWallComp.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableWallComp.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableWallComp.BSecIDColumn] = global::System.Convert.DBNull;
            }

            public bool IsWallAndLayerNameNull() {
                return this.IsNull(this.tableWallComp.WallAndLayerNameColumn);
            }
            
            public void SetWallAndLayerNameNull() {
                this[this.tableWallComp.WallAndLayerNameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsWallIDNull() {
                return this.IsNull(this.tableWallComp.WallIDColumn);
            }
            
            public void SetWallIDNull() {
                this[this.tableWallComp.WallIDColumn] = global::System.Convert.DBNull;
            }

            public bool IsWallLayerIDNull() {
                return this.IsNull(this.tableWallComp.WallLayerIDColumn);
            }
            
            public void SetWallLayerIDNull() {
                this[this.tableWallComp.WallLayerIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableWallComp.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableWallComp.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableWallComp.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableWallComp.BuildSecColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class ShiftersRow : global::System.Data.DataRow {
            
            private ShiftersDataTable tableShifters;
            
            internal ShiftersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableShifters = ((ShiftersDataTable)(this.Table));
            }
            
            public long Pos {
                get {
                    try {
                        return ((long)(this[this.tableShifters.PosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.PosColumn] = value;
                }
            }
            
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableShifters.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.NameColumn] = value;
                }
            }
            
            public double LengthL {
                get {
                    try {
                        return ((double)(this[this.tableShifters.LengthLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.LengthLColumn] = value;
                }
            }

            public double LengthR {
                get {
                    try {
                        return ((double)(this[this.tableShifters.LengthRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.LengthRColumn] = value;
                }
            }
            
            public double OffSetHoriz {
                get {
                    try {
                        return ((double)(this[this.tableShifters.OffSetHorizColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.OffSetHorizColumn] = value;
                }
            }
            
            public double OffSetPitch {
                get {
                    try {
                        return ((double)(this[this.tableShifters.OffSetPitchColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.OffSetPitchColumn] = value;
                }
            }
            
            public double ScetchAngleTop {
                get {
                    try {
                        return ((double)(this[this.tableShifters.ScetchAngleTopColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.ScetchAngleTopColumn] = value;
                }
            }
            
            public double ScetchAngleSide {
                get {
                    try {
                        return ((double)(this[this.tableShifters.ScetchAngleSideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.ScetchAngleSideColumn] = value;
                }
            }
            
            public int _CNC_Nr {
                get {
                    try {
                        return ((int)(this[this.tableShifters._CNC_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters._CNC_NrColumn] = value;
                }
            }
            
            public double MachAngleTop {
                get {
                    try {
                        return ((double)(this[this.tableShifters.MachAngleTopColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.MachAngleTopColumn] = value;
                }
            }
            
            public double MachAngleSide {
                get {
                    try {
                        return ((double)(this[this.tableShifters.MachAngleSideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.MachAngleSideColumn] = value;
                }
            }
            
            public long Cnt {
                get {
                    try {
                        return ((long)(this[this.tableShifters.CntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.CntColumn] = value;
                }
            }
            
            public string RoofPartName {
                get {
                    try {
                        return ((string)(this[this.tableShifters.RoofPartNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.RoofPartNameColumn] = value;
                }
            }

            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableShifters.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableShifters.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.BSecIDColumn] = value;
                }
            }

            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableShifters.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.TreeIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableShifters.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.StoreyColumn] = value;
                }
            }

            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableShifters.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.BuildSecColumn] = value;
                }
            }

            public string Layer {
                get {
                    try {
                        return ((string)(this[this.tableShifters.LayerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableShifters.LayerColumn] = value;
                }
            }
            
            public bool IsPosNull() {
                return this.IsNull(this.tableShifters.PosColumn);
            }
            
            public void SetPosNull() {
                this[this.tableShifters.PosColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableShifters.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableShifters.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLengthLNull() {
                return this.IsNull(this.tableShifters.LengthLColumn);
            }
            
            public void SetLengthLNull() {
                this[this.tableShifters.LengthLColumn] = global::System.Convert.DBNull;
            }

            public bool IsLengthRNull() {
                return this.IsNull(this.tableShifters.LengthRColumn);
            }
            
            public void SetLengthRNull() {
                this[this.tableShifters.LengthRColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsOffSetHorizNull() {
                return this.IsNull(this.tableShifters.OffSetHorizColumn);
            }
            
            public void SetOffSetHorizNull() {
                this[this.tableShifters.OffSetHorizColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsOffSetPitchNull() {
                return this.IsNull(this.tableShifters.OffSetPitchColumn);
            }
            
            public void SetOffSetPitchNull() {
                this[this.tableShifters.OffSetPitchColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsScetchAngleTopNull() {
                return this.IsNull(this.tableShifters.ScetchAngleTopColumn);
            }
            
            public void SetScetchAngleTopNull() {
                this[this.tableShifters.ScetchAngleTopColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsScetchAngleSideNull() {
                return this.IsNull(this.tableShifters.ScetchAngleSideColumn);
            }
            
            public void SetScetchAngleSideNull() {
                this[this.tableShifters.ScetchAngleSideColumn] = global::System.Convert.DBNull;
            }
            
            public bool Is_CNC_NrNull() {
                return this.IsNull(this.tableShifters._CNC_NrColumn);
            }
            
            public void Set_CNC_NrNull() {
                this[this.tableShifters._CNC_NrColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMachAngleTopNull() {
                return this.IsNull(this.tableShifters.MachAngleTopColumn);
            }
            
            public void SetMachAngleTopNull() {
                this[this.tableShifters.MachAngleTopColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsMachAngleSideNull() {
                return this.IsNull(this.tableShifters.MachAngleSideColumn);
            }
            
            public void SetMachAngleSideNull() {
                this[this.tableShifters.MachAngleSideColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsCntNull() {
                return this.IsNull(this.tableShifters.CntColumn);
            }
            
            public void SetCntNull() {
                this[this.tableShifters.CntColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRoofPartNameNull() {
                return this.IsNull(this.tableShifters.RoofPartNameColumn);
            }
            
            public void SetRoofPartNameNull() {
                this[this.tableShifters.RoofPartNameColumn] = global::System.Convert.DBNull;
            }

            public bool IsStryIDNull() {
                return this.IsNull(this.tableShifters.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableShifters.StryIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBSecIDNull() {
                return this.IsNull(this.tableShifters.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableShifters.BSecIDColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsStoreyNull() {
                return this.IsNull(this.tableShifters.StoreyColumn);
            }
            
            public void SetStoreyNull() {
                this[this.tableShifters.StoreyColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsBuildSecNull() {
                return this.IsNull(this.tableShifters.BuildSecColumn);
            }
            
            public void SetBuildSecNull() {
                this[this.tableShifters.BuildSecColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsLayerNull() {
                return this.IsNull(this.tableShifters.LayerColumn);
            }
            
            public void SetLayerNull() {
                this[this.tableShifters.LayerColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class WallCompRowChangeEvent : global::System.EventArgs {
            
            private WallCompRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public WallCompRowChangeEvent(WallCompRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public WallCompRow Row {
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
        
        [global::System.Diagnostics.DebuggerStepThrough()]
        public class ShiftersRowChangeEvent : global::System.EventArgs {
            
            private ShiftersRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            public ShiftersRowChangeEvent(ShiftersRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            public ShiftersRow Row {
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

#pragma warning restore 1591
