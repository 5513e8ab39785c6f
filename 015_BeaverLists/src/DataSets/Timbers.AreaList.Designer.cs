namespace BeaverLists.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Timbers : global::System.Data.DataSet {
        public partial class AreaListDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private void InitClass() {
                this.columnNumber = new global::System.Data.DataColumn("Number", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNumber);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnArea = new global::System.Data.DataColumn("Area", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnArea);
                this.columnAreaComp = new global::System.Data.DataColumn("Areacomp", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaComp);
                this.columnAreaNetto = new global::System.Data.DataColumn("AreaNetto", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaNetto);
                this.columnAreaBrutto = new global::System.Data.DataColumn("AreaBrutto", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAreaBrutto);
                this.columnApertureQm = new global::System.Data.DataColumn("ApertureQm", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnApertureQm);
                this.columnCircumference = new global::System.Data.DataColumn("Circumference", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCircumference);
                this.columnApertureCnt = new global::System.Data.DataColumn("ApertureCnt", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnApertureCnt);
                this.columnMaterial = new global::System.Data.DataColumn("Material", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnMaterial);
                this.columnBSecID = new global::System.Data.DataColumn("BSecID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecID);
                this.columnStryID = new global::System.Data.DataColumn("StryID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryID);
                this.columnBSecName = new global::System.Data.DataColumn("BSecName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBSecName);
                this.columnStryName = new global::System.Data.DataColumn("StryName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnStryName);
                this.columnLayerNum = new global::System.Data.DataColumn("LayerNum", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerNum);
                this.columnLayerName = new global::System.Data.DataColumn("LayerName", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLayerName);
                this.columnSubstractArea = new global::System.Data.DataColumn("SubstractArea", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSubstractArea);
                this.columnPicture = new global::System.Data.DataColumn("Picture", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPicture);
                this.columnPictureView = new global::System.Data.DataColumn("PictureView", typeof(object), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictureView);
                this.columnNumber.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnArea.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnAreaComp.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnAreaNetto.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnAreaBrutto.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnApertureQm.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnCircumference.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnApertureCnt.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnMaterial.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBSecID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStryID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnBSecName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnStryName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLayerNum.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLayerName.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnSubstractArea.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnPicture.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnPictureView.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnTreeID = new global::System.Data.DataColumn("TreeID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTreeID);
                this.columnTreeID.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnListTreeIDs = new global::System.Data.DataColumn("ListTreeIDs", typeof(global::System.Collections.Generic.List<int>), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnListTreeIDs);
                this.columnListTreeIDs.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnElemCount = new global::System.Data.DataColumn("ElemCount", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnElemCount);
                this.columnElemCount.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnThick = new global::System.Data.DataColumn("Thick", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnThick);
                this.columnThick.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnLength = new global::System.Data.DataColumn("Length", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLength);
                this.columnLength.Namespace = "http://tempuri.org/Timbers.xsd";
                this.columnWidth = new global::System.Data.DataColumn("Width", typeof(double), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnWidth);
                this.columnWidth.Namespace = "http://tempuri.org/Timbers.xsd";
            }

            public AreaListRow NewAreaListRow() {
                return ((AreaListRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AreaListRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AreaListRow);
            }

            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AreaListRowChanged != null)) {
                    this.AreaListRowChanged(this, new AreaListRowChangeEvent(((AreaListRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AreaListRowChanging != null)) {
                    this.AreaListRowChanging(this, new AreaListRowChangeEvent(((AreaListRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AreaListRowDeleted != null)) {
                    this.AreaListRowDeleted(this, new AreaListRowChangeEvent(((AreaListRow)(e.Row)), e.Action));
                }
            }

            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AreaListRowDeleting != null)) {
                    this.AreaListRowDeleting(this, new AreaListRowChangeEvent(((AreaListRow)(e.Row)), e.Action));
                }
            }

            public void RemoveAreaListRow(AreaListRow row) {
                this.Rows.Remove(row);
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        public class AreaListRow : global::System.Data.DataRow {
            private AreaListDataTable tableAreaList;

            internal AreaListRow(global::System.Data.DataRowBuilder rb) : base(rb) {
                this.tableAreaList = ((AreaListDataTable)(this.Table));
            }

            public int Number {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.NumberColumn] = value;
                }
            }

            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableAreaList.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.NameColumn] = value;
                }
            }

            public double Area {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.AreaColumn] = value;
                }
            }

            public double AreaComp {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.AreaCompColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.AreaCompColumn] = value;
                }
            }

            public double AreaNetto {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.AreaNettoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.AreaNettoColumn] = value;
                }
            }

            public double AreaBrutto {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.AreaBruttoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.AreaBruttoColumn] = value;
                }
            }

            public double ApertureQm {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.ApertureQmColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.ApertureQmColumn] = value;
                }
            }

            public double Circumference {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.CircumferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.CircumferenceColumn] = value;
                }
            }

            public int ApertureCnt {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.ApertureCntColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.ApertureCntColumn] = value;
                }
            }

            public string Material {
                get {
                    try {
                        return ((string)(this[this.tableAreaList.MaterialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.MaterialColumn] = value;
                }
            }

            public int BSecID {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.BSecIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.BSecIDColumn] = value;
                }
            }

            public int StryID {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.StryIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.StryIDColumn] = value;
                }
            }

            public int TreeID {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.TreeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.TreeIDColumn] = value;
                }
            }

            public global::System.Collections.Generic.List<int> ListTreeIDs {
                get {
                    try {
                        return ((global::System.Collections.Generic.List<int>)(this[this.tableAreaList.ListTreeIDsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.ListTreeIDsColumn] = value;
                }
            }

            public string BSecName {
                get {
                    try {
                        return ((string)(this[this.tableAreaList.BSecNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.BSecNameColumn] = value;
                }
            }

            public string StryName {
                get {
                    try {
                        return ((string)(this[this.tableAreaList.StryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.StryNameColumn] = value;
                }
            }

            public int LayerNum {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.LayerNumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.LayerNumColumn] = value;
                }
            }

            public string LayerName {
                get {
                    try {
                        return ((string)(this[this.tableAreaList.LayerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.LayerNameColumn] = value;
                }
            }

            public double SubstractArea {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.SubstractAreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.SubstractAreaColumn] = value;
                }
            }

            public object Picture {
                get {
                    try {
                        return ((object)(this[this.tableAreaList.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.PictureColumn] = value;
                }
            }

            public object PictureView {
                get {
                    try {
                        return ((object)(this[this.tableAreaList.PictureViewColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.PictureViewColumn] = value;
                }
            }

            public int ElemCount {
                get {
                    try {
                        return ((int)(this[this.tableAreaList.ElemCountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er vom Typ " + this[this.tableAreaList.ElemCountColumn].GetType().Name + " ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.ElemCountColumn] = value;
                }
            }

            public double Thick {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.ThickColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.ThickColumn] = value;
                }
            }

            public double Length {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.LengthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.LengthColumn] = value;
                }
            }

            public double Width {
                get {
                    try {
                        return ((double)(this[this.tableAreaList.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("Der Wert kann nicht ermittelt werden, da er DBNull ist.", e);
                    }
                }
                set {
                    this[this.tableAreaList.WidthColumn] = value;
                }
            }
            
            public bool IsNumberNull() {
                return this.IsNull(this.tableAreaList.NumberColumn);
            }
            
            public void SetNumberNull() {
                this[this.tableAreaList.NumberColumn] = global::System.Convert.DBNull;
            }

            public bool IsNameNull() {
                return this.IsNull(this.tableAreaList.NameColumn);
            }
            
            public void SetNameNull() {
                this[this.tableAreaList.NameColumn] = global::System.Convert.DBNull;
            }

            public bool IsAreaNull() {
                return this.IsNull(this.tableAreaList.AreaColumn);
            }
            
            public void SetAreaNull() {
                this[this.tableAreaList.AreaColumn] = global::System.Convert.DBNull;
            }

            public bool IsAreaCompNull() {
                return this.IsNull(this.tableAreaList.AreaCompColumn);
            }
            
            public void SetAreaCompNull() {
                this[this.tableAreaList.AreaCompColumn] = global::System.Convert.DBNull;
            }

            public bool IsAreaNettoNull() {
                return this.IsNull(this.tableAreaList.AreaNettoColumn);
            }
            
            public void SetAreaNettoNull() {
                this[this.tableAreaList.AreaNettoColumn] = global::System.Convert.DBNull;
            }

            public bool IsAreaBruttoNull() {
                return this.IsNull(this.tableAreaList.AreaBruttoColumn);
            }
            
            public void SetAreaBruttoNull() {
                this[this.tableAreaList.AreaBruttoColumn] = global::System.Convert.DBNull;
            }

            public bool IsApertureQmNull() {
                return this.IsNull(this.tableAreaList.ApertureQmColumn);
            }
            
            public void SetApertureQmNull() {
                this[this.tableAreaList.ApertureQmColumn] = global::System.Convert.DBNull;
            }

            public bool IsCircumferenceNull() {
                return this.IsNull(this.tableAreaList.CircumferenceColumn);
            }
            
            public void SetCircumferenceNull() {
                this[this.tableAreaList.CircumferenceColumn] = global::System.Convert.DBNull;
            }

            public bool IsApertureCntNull() {
                return this.IsNull(this.tableAreaList.ApertureCntColumn);
            }
            
            public void SetApertureCntNull() {
                this[this.tableAreaList.ApertureCntColumn] = global::System.Convert.DBNull;
            }

            public bool IsMaterialNull() {
                return this.IsNull(this.tableAreaList.MaterialColumn);
            }
            
            public void SetMaterialNull() {
                this[this.tableAreaList.MaterialColumn] = global::System.Convert.DBNull;
            }

            public bool IsBSecIDNull() {
                return this.IsNull(this.tableAreaList.BSecIDColumn);
            }
            
            public void SetBSecIDNull() {
                this[this.tableAreaList.BSecIDColumn] = global::System.Convert.DBNull;
            }

            public bool IsStryIDNull() {
                return this.IsNull(this.tableAreaList.StryIDColumn);
            }
            
            public void SetStryIDNull() {
                this[this.tableAreaList.StryIDColumn] = global::System.Convert.DBNull;
            }

            public bool IsBSecNameNull() {
                return this.IsNull(this.tableAreaList.BSecNameColumn);
            }
            
            public void SetBSecNameNull() {
                this[this.tableAreaList.BSecNameColumn] = global::System.Convert.DBNull;
            }

            public bool IsStryNameNull() {
                return this.IsNull(this.tableAreaList.StryNameColumn);
            }
            
            public void SetStryNameNull() {
                this[this.tableAreaList.StryNameColumn] = global::System.Convert.DBNull;
            }

            public bool IsLayerNumNull() {
                return this.IsNull(this.tableAreaList.LayerNumColumn);
            }
            
            public void SetLayerNumNull() {
                this[this.tableAreaList.LayerNumColumn] = global::System.Convert.DBNull;
            }

            public bool IsLayerNameNull() {
                return this.IsNull(this.tableAreaList.LayerNameColumn);
            }
            
            public void SetLayerNameNull() {
                this[this.tableAreaList.LayerNameColumn] = global::System.Convert.DBNull;
            }

            public bool IsSubstractAreaNull() {
                return this.IsNull(this.tableAreaList.SubstractAreaColumn);
            }
            
            public void SetSubstractAreaNull() {
                this[this.tableAreaList.SubstractAreaColumn] = global::System.Convert.DBNull;
            }

            public bool IsPictureNull() {
                return this.IsNull(this.tableAreaList.PictureColumn);
            }
            
            public void SetPictureNull() {
                this[this.tableAreaList.PictureColumn] = global::System.Convert.DBNull;
            }

            public bool IsPictureViewNull() {
                return this.IsNull(this.tableAreaList.PictureViewColumn);
            }
            
            public void SetPictureViewNull() {
                this[this.tableAreaList.PictureViewColumn] = global::System.Convert.DBNull;
            }

            public bool IsListTreeIDsNull() {
                return this.IsNull(this.tableAreaList.ListTreeIDsColumn);
            }
            
            public void SetListTreeIDsNull() {
                this[this.tableAreaList.ListTreeIDsColumn] = global::System.Convert.DBNull;
            }

            public bool IsElemCountNull() {
                return this.IsNull(this.tableAreaList.ElemCountColumn);
            }
            
            public void SetElemCountNull() {
                this[this.tableAreaList.ElemCountColumn] = global::System.Convert.DBNull;
            }

            public bool IsThickNull() {
                return this.IsNull(this.tableAreaList.ThickColumn);
            }
            
            public void SetThickNull() {
                this[this.tableAreaList.ThickColumn] = global::System.Convert.DBNull;
            }

            public bool IsLengthNull() {
                return this.IsNull(this.tableAreaList.LengthColumn);
            }
            
            public void SetLengthNull() {
                this[this.tableAreaList.LengthColumn] = global::System.Convert.DBNull;
            }

            public bool IsWidthNull() {
                return this.IsNull(this.tableAreaList.WidthColumn);
            }
            
            public void SetWidthNull() {
                this[this.tableAreaList.WidthColumn] = global::System.Convert.DBNull;
            }
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        public class AreaListRowChangeEvent : global::System.EventArgs {
            private AreaListRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            public AreaListRowChangeEvent(AreaListRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            public AreaListRow Row {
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

        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.AreaListRow">AreaListRow</see> events.
        ///</summary>
        public delegate void AreaListRowChangeEventHandler(object sender, AreaListRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.DoublesRow">DoublesRow</see> events.
        ///</summary>
        public delegate void DoublesRowChangeEventHandler(object sender, DoublesRowChangeEvent e);

        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.SingleWallRow">SingleWallRow</see> events.
        ///</summary>
        public delegate void SingleWallRowChangeEventHandler(object sender, SingleWallRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.WallRow">WallRow</see> events.
        ///</summary>
        public delegate void WallRowChangeEventHandler(object sender, WallRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.WinDoorElemRow">WinDoorElemRow</see> events.
        ///</summary>
        public delegate void WinDoorElemRowChangeEventHandler(object sender, WinDoorElemRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.ShiftersRow">ShiftersRow</see> events.
        ///</summary>
        public delegate void ShiftersRowChangeEventHandler(object sender, ShiftersRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.WallLayerRow">WallLayerRow</see> events.
        ///</summary>
        public delegate void WallLayerRowChangeEventHandler(object sender, WallLayerRowChangeEvent e);

        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.FittingsRow">FittingsRow</see> events.
        ///</summary>
        public delegate void FittingsRowChangeEventHandler(object sender, FittingsRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.ApetureRow">ApetureRow</see> events.
        ///</summary>
        public delegate void ApetureRowChangeEventHandler(object sender, ApetureRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.ThreeDAreaRow">ThreeDAreaRow</see> events.
        ///</summary>
        public delegate void ThreeDAreaRowChangeEventHandler(object sender, ThreeDAreaRowChangeEvent e);

        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.WallCompRow">WallCompRow</see> events.
        ///</summary>
        public delegate void WallCompRowChangeEventHandler(object sender, WallCompRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.CoverListRow">CoverListRow</see> events.
        ///</summary>
        public delegate void CoverListRowChangeEventHandler(object sender, CoverListRowChangeEvent e);

        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.TimberRow">TimberRow</see> events.
        ///</summary>
        public delegate void TimberRowChangeEventHandler(object sender, TimberRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.RoofTilesRow">RoofTilesRow</see> events.
        ///</summary>
        public delegate void RoofTilesRowChangeEventHandler(object sender, RoofTilesRowChangeEvent e);
        
        /// <summary>
        ///Represents the method that will handle the <see cref="Timbers.RoofPartsRow">RoofPartsRow</see> events.
        ///</summary>
        public delegate void RoofPartsRowChangeEventHandler(object sender, RoofPartsRowChangeEvent e);
    }
}

#pragma warning restore 1591
