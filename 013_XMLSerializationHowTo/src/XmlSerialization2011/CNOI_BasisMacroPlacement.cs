/*
 * Maps a macro placement: it points at a macro through a CNOI_Reference and carries its placement
 * style. Both are written as child elements, REFERENCE first. Either is left out when null.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BasisMacroPlacement : CNOI_BasisObject {
        
        private CNOI_Reference rEFERENCEField;
        
        private CNOI_BasisMacroPlacementStyle bASIS_MACROPLACEMENT_STYLEField;
        
        public CNOI_Reference REFERENCE {
            get {
                return this.rEFERENCEField;
            }
            set {
                this.rEFERENCEField = value;
            }
        }
        
        public CNOI_BasisMacroPlacementStyle BASIS_MACROPLACEMENT_STYLE {
            get {
                return this.bASIS_MACROPLACEMENT_STYLEField;
            }
            set {
                this.bASIS_MACROPLACEMENT_STYLEField = value;
            }
        }
    }
}
