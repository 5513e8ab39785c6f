/*
 * Holds a placement's 4x4 matrix as a child element, with type, subType and name as XML
 * attributes. The two uint attributes are always written, as 0 when unset. The name attribute is
 * omitted when null.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BasisMacroPlacementStyle {
        
        private CNOI_GeoMatrix_4x4 gEO_MATRIX_4X4Field;
        
        private uint typeField;
        
        private uint subTypeField;
        
        private string nameField;
        
        public CNOI_GeoMatrix_4x4 GEO_MATRIX_4X4 {
            get {
                return this.gEO_MATRIX_4X4Field;
            }
            set {
                this.gEO_MATRIX_4X4Field = value;
            }
        }
        
        /// <summary>
        /// Being uint, the attribute text must be a non-negative integer; text such as -1 makes
        /// deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
