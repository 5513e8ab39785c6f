using System.Diagnostics;
using System.Xml.Serialization;

namespace XmlSerialization2011 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisDimensionLine : CNOI_BasisDimension {
        private CNOI_BasisDimensionLineStyle bASIS_DIMENSION_LINE_STYLEField;
        /// <remarks/>
        public CNOI_BasisDimensionLineStyle BASIS_DIMENSION_LINE_STYLE {
            get {
                return this.bASIS_DIMENSION_LINE_STYLEField;
            }
            set {
                this.bASIS_DIMENSION_LINE_STYLEField = value;
            }
        }
    }
}
