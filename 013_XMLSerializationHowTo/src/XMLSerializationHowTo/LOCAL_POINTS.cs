namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class LOCAL_POINTS {
        
        private CNOI_GeoPoint3D gEO_POINT_3DField;
        
        public CNOI_GeoPoint3D GEO_POINT_3D {
            get {
                return this.gEO_POINT_3DField;
            }
            set {
                this.gEO_POINT_3DField = value;
            }
        }
    }
}
