/*
 * Maps a macro element: on top of CNOI_BasisObject it holds a style with insert point and name,
 * the owned slides and a 3D bounding box. Each property only stores its backing field.
 * XmlSerializer writes them as child elements in declaration order and leaves out any that are
 * null.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BasisMacro : CNOI_BasisObject {
        
        private CNOI_BasisMacroStyle bASIS_MACRO_STYLEField;
        
        private CNOI_BasisMacroSlide[] bASIS_OWNED_MACRO_SLIDESField;
        
        private CNOI_GeoBoundingBox3D gEO_BOUNDING_BOX_3DField;
        
        public CNOI_BasisMacroStyle BASIS_MACRO_STYLE {
            get {
                return this.bASIS_MACRO_STYLEField;
            }
            set {
                this.bASIS_MACRO_STYLEField = value;
            }
        }
        
        /// <summary>
        /// The array becomes one BASIS_OWNED_MACRO_SLIDES element with a BASIS_MACROSLIDE child per
        /// entry; null entries are not written.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROSLIDE", IsNullable=false)]
        public CNOI_BasisMacroSlide[] BASIS_OWNED_MACRO_SLIDES {
            get {
                return this.bASIS_OWNED_MACRO_SLIDESField;
            }
            set {
                this.bASIS_OWNED_MACRO_SLIDESField = value;
            }
        }
        
        public CNOI_GeoBoundingBox3D GEO_BOUNDING_BOX_3D {
            get {
                return this.gEO_BOUNDING_BOX_3DField;
            }
            set {
                this.gEO_BOUNDING_BOX_3DField = value;
            }
        }
    }
}
