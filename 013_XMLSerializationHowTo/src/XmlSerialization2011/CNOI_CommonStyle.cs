/*
 * Holds six numeric style values, all written as XML attributes of one element: r, g, b, alpha,
 * drawOrder and isVisible. All are value types, so every attribute is always written, and one
 * missing on reading stays 0.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_CommonStyle {
        
        /// <summary>
        /// The three colour parts are shorts, so attribute text outside -32768 to 32767 or
        /// non-numeric makes deserialization throw.
        /// </summary>
        private short rField;
        
        private short gField;
        
        private short bField;
        
        private int alphaField;
        
        private int drawOrderField;
        
        private int isVisibleField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short r {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short g {
            get {
                return this.gField;
            }
            set {
                this.gField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short b {
            get {
                return this.bField;
            }
            set {
                this.bField = value;
            }
        }
        
        /// <summary>
        /// Alpha is an int attribute, so it is not held to the short range the colour parts use.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int alpha {
            get {
                return this.alphaField;
            }
            set {
                this.alphaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int drawOrder {
            get {
                return this.drawOrderField;
            }
            set {
                this.drawOrderField = value;
            }
        }
        
        /// <summary>
        /// An int rather than a bool, so the attribute reads and writes as a number such as 1, not
        /// true or false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int isVisible {
            get {
                return this.isVisibleField;
            }
            set {
                this.isVisibleField = value;
            }
        }
    }
}
