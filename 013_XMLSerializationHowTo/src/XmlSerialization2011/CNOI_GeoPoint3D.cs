/*
 * Holds one 3D point that XmlSerializer writes as the attributes x, y and z on the element that
 * refers to it, for example x="1.5" y="0" z="-2", in addition to what CNOI_Geometry contributes.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_GeoPoint3D : CNOI_Geometry {
        
        /// <summary>
        /// The backing fields start at 0, so an attribute missing from the file reads as 0 rather
        /// than failing.
        /// </summary>
        private double xField;
        
        private double yField;
        
        private double zField;
        
        /// <summary>
        /// XmlSerializer formats these doubles independently of the machine's culture, so a file
        /// written under any locale uses a decimal point.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }
}
