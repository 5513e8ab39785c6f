namespace BeaverLists.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Timbers : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class RoofPartsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable
        {
            private void InitClass()
            {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnRough = new global::System.Data.DataColumn("Rough", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRough);
                this.columnRoughPicture = new global::System.Data.DataColumn("RoughPicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRoughPicture);
                this.columnSight = new global::System.Data.DataColumn("Sight", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSight);
                this.columnSightPicture = new global::System.Data.DataColumn("SightPicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSightPicture);
                this.columnInsul = new global::System.Data.DataColumn("Insul", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsul);
                this.columnInsulPicture = new global::System.Data.DataColumn("InsulPicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulPicture);
                this.columnInsulWithoutBeam = new global::System.Data.DataColumn("InsulWithoutBeam", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulWithoutBeam);
                this.columnInsulCollars = new global::System.Data.DataColumn("InsulCollars", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulCollars);
                this.columnInsulCollarsPicture = new global::System.Data.DataColumn("InsulCollarsPicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulCollarsPicture);
                this.columnInsulCollarsWithoutBeam = new global::System.Data.DataColumn("InsulCollarsWithoutBeam", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInsulCollarsWithoutBeam);
                this.columnTile = new global::System.Data.DataColumn("Tile", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTile);
                this.columnTilePicture = new global::System.Data.DataColumn("TilePicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTilePicture);
                this.columnSum = new global::System.Data.DataColumn("Sum", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSum);
                this.columnVergeL = new global::System.Data.DataColumn("VergeL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVergeL);
                this.columnVergeR = new global::System.Data.DataColumn("VergeR", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVergeR);
                this.columnEave = new global::System.Data.DataColumn("Eave", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnEave);
                this.columnRigde = new global::System.Data.DataColumn("Rigde", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnRigde);
                this.columnPentRidge = new global::System.Data.DataColumn("PentRidge", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPentRidge);
                this.columnBruch = new global::System.Data.DataColumn("Bruch", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBruch);
                this.columnHip = new global::System.Data.DataColumn("Hip", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHip);
                this.columnValley = new global::System.Data.DataColumn("Valley", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValley);
                this.columnSuspens = new global::System.Data.DataColumn("Suspens", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSuspens);
                this.columnBatten = new global::System.Data.DataColumn("Batten", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBatten);
                this.columnCounterBat = new global::System.Data.DataColumn("CounterBat", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCounterBat);
                this.columnValleyPlank = new global::System.Data.DataColumn("ValleyPlank", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValleyPlank);
                this.columnVerfHip = new global::System.Data.DataColumn("VerfHip", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnVerfHip);
                this.columnHoleEdge = new global::System.Data.DataColumn("HoleEdge", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHoleEdge);
                this.columnOtherEdge = new global::System.Data.DataColumn("OtherEdge", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOtherEdge);
                this.columnExtra = new global::System.Data.DataColumn("Extra", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnExtra);
                this.columnAdditnl = new global::System.Data.DataColumn("Additnl", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAdditnl);
                this.columnAperture = new global::System.Data.DataColumn("Aperture", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAperture);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStorey = new global::System.Data.DataColumn("Storey", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStorey);
                this.columnBuildSec = new global::System.Data.DataColumn("BuildSec", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBuildSec);
                this.columnangVergL = new global::System.Data.DataColumn("angVergL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnangVergL);
                this.columnangVergR = new global::System.Data.DataColumn("angVergR", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnangVergR);
                this.columnangEaveL = new global::System.Data.DataColumn("angEaveL", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnangEaveL);
                this.columnangEaveR = new global::System.Data.DataColumn("angEaveR", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnangEaveR);
                this.columnWallJoint = new global::System.Data.DataColumn("wallJoint", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWallJoint);
                this.columnSightRoof = new global::System.Data.DataColumn("sightRoof", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSightRoof);
                this.columnSightRoofPicture = new global::System.Data.DataColumn("sightRoofPicture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSightRoofPicture);
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(global::System.Collections.Generic.List<System.Int32>), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
                this.columnName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnRough.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnRoughPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSight.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSightPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsul.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsulPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsulWithoutBeam.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsulCollars.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsulCollarsPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnInsulCollarsWithoutBeam.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnTile.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnTilePicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSum.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnVergeL.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnVergeR.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnEave.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnRigde.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnPentRidge.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBruch.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnHip.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnValley.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSuspens.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBatten.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnCounterBat.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnValleyPlank.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnVerfHip.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnHoleEdge.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnOtherEdge.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnExtra.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnAdditnl.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnAperture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStryID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBSecID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStorey.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBuildSec.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnangVergL.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnangVergR.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnangEaveL.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnangEaveR.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnWallJoint.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSightRoof.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSightRoofPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnTreeID.Namespace = "http://tempuri.org/Timbers.xsd";
            }
            
            public RoofPartsRow NewRoofPartsRow()
            {
                return ((RoofPartsRow)(this.NewRow()));
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder)
            {
                return new RoofPartsRow(builder);
            }
            
            protected override global::System.Type GetRowType()
            {
                return typeof(RoofPartsRow);
            }
            
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if ((this.RoofPartsRowChanged != null)) {
                    this.RoofPartsRowChanged(this, new RoofPartsRowChangeEvent(((RoofPartsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if ((this.RoofPartsRowChanging != null)) {
                    this.RoofPartsRowChanging(this, new RoofPartsRowChangeEvent(((RoofPartsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if ((this.RoofPartsRowDeleted != null)) {
                    this.RoofPartsRowDeleted(this, new RoofPartsRowChangeEvent(((RoofPartsRow)(e.Row)), e.Action));
                }
            }
            
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if ((this.RoofPartsRowDeleting != null)) {
                    this.RoofPartsRowDeleting(this, new RoofPartsRowChangeEvent(((RoofPartsRow)(e.Row)), e.Action));
                }
            }
            
            public void RemoveRoofPartsRow(RoofPartsRow row)
            {
                this.Rows.Remove(row);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        public partial class RoofPartsRow : global::System.Data.DataRow
        {
            
            private RoofPartsDataTable tableRoofParts;
                        
            internal RoofPartsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableRoofParts = ((RoofPartsDataTable)(this.Table));
            }
            
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableRoofParts.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.NameColumn] = value;
                }
            }
            
            public double Rough {
                get {
                    try {
                        if (this.IsRoughNull()) return 0;
                        return ((double)(this[this.tableRoofParts.RoughColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.RoughColumn] = value;
                }
            }
            
            public object RoughPicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.RoughPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.RoughPictureColumn] = value;
                }
            }
            
            public double Sight {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.SightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.SightColumn] = value;
                }
            }
            
            public object SightPicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.SightPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.SightPictureColumn] = value;
                }
            }
            
            public double Insul {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.InsulColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulColumn] = value;
                }
            }
            
            public object InsulPicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.InsulPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulPictureColumn] = value;
                }
            }
            
            public double InsulWithoutBeam {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.InsulColumnWithoutBeam]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulColumnWithoutBeam] = value;
                }
            }
            
            public double InsulCollars {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.InsulCollarsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulCollarsColumn] = value;
                }
            }
            
            public object InsulCollarsPicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.InsulCollarsPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulCollarsPictureColumn] = value;
                }
            }
            
            public double InsulCollarsWithoutBeam {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.InsulCollarsWithoutBeamColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.InsulCollarsWithoutBeamColumn] = value;
                }
            }
            
            public double Tile {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.TileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.TileColumn] = value;
                }
            }
            
            public object TilePicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.TilePictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.TilePictureColumn] = value;
                }
            }
            
            public double Sum {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.SumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.SumColumn] = value;
                }
            }
            
            public double VergeL {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.VergeLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.VergeLColumn] = value;
                }
            }
            
            public double VergeR {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.VergeRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.VergeRColumn] = value;
                }
            }
            
            public double Eave {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.EaveColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.EaveColumn] = value;
                }
            }
            
            public double Rigde {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.RigdeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.RigdeColumn] = value;
                }
            }
            
            public double PentRidge {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.PentRidgeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.PentRidgeColumn] = value;
                }
            }
            
            public double Bruch {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.BruchColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.BruchColumn] = value;
                }
            }
            
            public double Hip {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.HipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.HipColumn] = value;
                }
            }
            
            public double Valley {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.ValleyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.ValleyColumn] = value;
                }
            }
            
            public double Suspens {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.SuspensColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.SuspensColumn] = value;
                }
            }
            
            public double Batten {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.BattenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.BattenColumn] = value;
                }
            }
            
            public double CounterBat {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.CounterBatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.CounterBatColumn] = value;
                }
            }
            
            public double ValleyPlank {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.ValleyPlankColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.ValleyPlankColumn] = value;
                }
            }
            
            public double VerfHip {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.VerfHipColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.VerfHipColumn] = value;
                }
            }
            
            public double HoleEdge {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.HoleEdgeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.HoleEdgeColumn] = value;
                }
            }
            
            public double OtherEdge {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.OtherEdgeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.OtherEdgeColumn] = value;
                }
            }
            
            public double Extra {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.ExtraColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.ExtraColumn] = value;
                }
            }
            
            public double Additnl {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.AdditnlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.AdditnlColumn] = value;
                }
            }
            
            public double Aperture {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.ApertureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.ApertureColumn] = value;
                }
            }
            
            public global::System.Collections.Generic.List<int> TreeID {
                get {
                    try {
                        return ((global::System.Collections.Generic.List<int>)(this[this.tableRoofParts.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.TreeIDColumn] = value;
                }
            }
            
            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableRoofParts.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.StryIDColumn] = value;
                }
            }
            
            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableRoofParts.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.BSecIDColumn] = value;
                }
            }
            
            public string Storey {
                get {
                    try {
                        return ((string)(this[this.tableRoofParts.StoreyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.StoreyColumn] = value;
                }
            }
            
            public string BuildSec {
                get {
                    try {
                        return ((string)(this[this.tableRoofParts.BuildSecColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.BuildSecColumn] = value;
                }
            }
            
            public double angVergL {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.angVergLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.angVergLColumn] = value;
                }
            }
            
            public double angVergR {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.angVergRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.angVergRColumn] = value;
                }
            }
            
            public double angEaveL {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.angEaveLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.angEaveLColumn] = value;
                }
            }
            
            public double angEaveR {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.angEaveRColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.angEaveRColumn] = value;
                }
            }
            
            public double wallJoint {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.wallJointColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.wallJointColumn] = value;
                }
            }
            
            public double sightRoof {
                get {
                    try {
                        return ((double)(this[this.tableRoofParts.sightRoofColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.sightRoofColumn] = value;
                }
            }
            
            public object sightRoofPicture {
                get {
                    try {
                        return ((object)(this[this.tableRoofParts.sightRoofPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableRoofParts.sightRoofPictureColumn] = value;
                }
            }
            
            public bool IsNameNull() {
                return this.IsNull(this.tableRoofParts.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableRoofParts.NameColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRoughNull() {
                return this.IsNull(this.tableRoofParts.RoughColumn);
            }
            
            public void SetRoughNull() {
                this[this.tableRoofParts.RoughColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsRoughPictureNull() {
                return this.IsNull(this.tableRoofParts.RoughPictureColumn);
            }
            
            public void SetRoughPictureNull() {
                this[this.tableRoofParts.RoughPictureColumn] = global::System.Convert.DBNull;
            }
            
            public bool IsSightNull() {
                return this.IsNull(this.tableRoofParts.SightColumn);
            }
        }
    }
}
#pragma warning restore 1591
