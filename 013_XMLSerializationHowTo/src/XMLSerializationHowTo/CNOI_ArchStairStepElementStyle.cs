namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchStairStepElementStyle : CNOI_Style {
        
        private INT [] iNVISIBLE_EDGESField;
        
        private INT [] iD_PER_EDGEField;
        
        private INT [] lINE_TYPE_PER_EDGEField;
        
        private int ordinalNrField;
        
        private double rearHeightField;
        
        private double frontHeightField;
        
        private double rearThicknessField;
        
        private double frontThicknessField;
        
        private double heightField;
        
        private double widthField;
        
        private double lengthField;
        
        private double surfaceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] INVISIBLE_EDGES {
            get {
                return this.iNVISIBLE_EDGESField;
            }
            set {
                this.iNVISIBLE_EDGESField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] ID_PER_EDGE {
            get {
                return this.iD_PER_EDGEField;
            }
            set {
                this.iD_PER_EDGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] LINE_TYPE_PER_EDGE {
            get {
                return this.lINE_TYPE_PER_EDGEField;
            }
            set {
                this.lINE_TYPE_PER_EDGEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ordinalNr {
            get {
                return this.ordinalNrField;
            }
            set {
                this.ordinalNrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rearHeight {
            get {
                return this.rearHeightField;
            }
            set {
                this.rearHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double frontHeight {
            get {
                return this.frontHeightField;
            }
            set {
                this.frontHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rearThickness {
            get {
                return this.rearThicknessField;
            }
            set {
                this.rearThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double frontThickness {
            get {
                return this.frontThicknessField;
            }
            set {
                this.frontThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double surface {
            get {
                return this.surfaceField;
            }
            set {
                this.surfaceField = value;
            }
        }
    }
}
