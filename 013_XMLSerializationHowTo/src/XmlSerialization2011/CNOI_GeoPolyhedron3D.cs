/*
 * Holds a 3D polyhedron as three packed lists that XmlSerializer reads and writes as the child
 * elements GEO_POINT_LIST_3D, GEO_EDGE_LIST and GEO_FACE_LIST, written in that order. The three
 * lists are independent objects; nothing here checks that edges or faces refer to points that
 * exist.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_GeoPolyhedron3D : CNOI_Geometry3D {
        
        /// <summary>
        /// A list element missing from the file leaves its field null, and a null list is left out
        /// when writing.
        /// </summary>
        private PACKED_POINTS gEO_POINT_LIST_3DField;
        
        private PACKED_EDGES gEO_EDGE_LISTField;
        
        private PACKED_FACES gEO_FACE_LISTField;
        
        public PACKED_POINTS GEO_POINT_LIST_3D {
            get {
                return this.gEO_POINT_LIST_3DField;
            }
            set {
                this.gEO_POINT_LIST_3DField = value;
            }
        }
        
        public PACKED_EDGES GEO_EDGE_LIST {
            get {
                return this.gEO_EDGE_LISTField;
            }
            set {
                this.gEO_EDGE_LISTField = value;
            }
        }
        
        public PACKED_FACES GEO_FACE_LIST {
            get {
                return this.gEO_FACE_LISTField;
            }
            set {
                this.gEO_FACE_LISTField = value;
            }
        }
    }
}
