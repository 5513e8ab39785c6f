/*
 * Maps a 3D polyhedron that adds one string to CNOI_BasisObject. TEXTURE_3D_DEFINITION is written
 * as the text of its own child element and left out when null.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BasisPolyhedron3D : CNOI_BasisObject {
        
        private string tEXTURE_3D_DEFINITIONField;
        
        public string TEXTURE_3D_DEFINITION {
            get {
                return this.tEXTURE_3D_DEFINITIONField;
            }
            set {
                this.tEXTURE_3D_DEFINITIONField = value;
            }
        }
    }
}
