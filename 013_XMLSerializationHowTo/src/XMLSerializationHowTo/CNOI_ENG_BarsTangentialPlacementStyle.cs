namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_BarsTangentialPlacementStyle : CNOI_ENG_Style {
        
        private CNOI_GeoVector3D sTART_VECTORField;
        
        private CNOI_GeoVector3D dIRECTION_OF_PLACINGField;
        
        private CNOI_GeoMatrix_4x4 rOTATION_MATRIXField;
        
        private int numberPlacedField;
        
        private int deltaNumberPlacedField;
        
        private int numberOfLayersField;
        
        private int factorForLayersField;
        
        private int factorForComponentsField;
        
        private int kindOfRepresentationField;
        
        private int priorityField;
        
        private double excessDistanceAtStartField;
        
        private double excessDistanceAtEndField;

        /// <remarks/>
        public CNOI_GeoVector3D START_VECTOR {
            get {
                return this.sTART_VECTORField;
            }
            set {
                this.sTART_VECTORField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoVector3D DIRECTION_OF_PLACING {
            get {
                return this.dIRECTION_OF_PLACINGField;
            }
            set {
                this.dIRECTION_OF_PLACINGField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoMatrix_4x4 ROTATION_MATRIX {
            get {
                return this.rOTATION_MATRIXField;
            }
            set {
                this.rOTATION_MATRIXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberPlaced {
            get {
                return this.numberPlacedField;
            }
            set {
                this.numberPlacedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int deltaNumberPlaced {
            get {
                return this.deltaNumberPlacedField;
            }
            set {
                this.deltaNumberPlacedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLayers {
            get {
                return this.numberOfLayersField;
            }
            set {
                this.numberOfLayersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int factorForLayers {
            get {
                return this.factorForLayersField;
            }
            set {
                this.factorForLayersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int factorForComponents {
            get {
                return this.factorForComponentsField;
            }
            set {
                this.factorForComponentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int kindOfRepresentation {
            get {
                return this.kindOfRepresentationField;
            }
            set {
                this.kindOfRepresentationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double excessDistanceAtStart {
            get {
                return this.excessDistanceAtStartField;
            }
            set {
                this.excessDistanceAtStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double excessDistanceAtEnd {
            get {
                return this.excessDistanceAtEndField;
            }
            set {
                this.excessDistanceAtEndField = value;
            }
        }
    }
}
