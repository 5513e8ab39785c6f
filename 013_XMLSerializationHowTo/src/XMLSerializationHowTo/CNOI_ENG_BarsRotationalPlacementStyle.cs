namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_BarsRotationalPlacementStyle : CNOI_ENG_Style {
        
        private CNOI_GeoPoint3D sTART_POINTField;
        
        private CNOI_GeoPoint3D p1_AXISField;
        
        private CNOI_GeoPoint3D p2_AXISField;
        
        private CNOI_GeoMatrix_4x4 rOTATION_MATRIXField;
        
        private int numberPlacedField;
        
        private int deltaNumberPlacedField;
        
        private int numberOfLayersField;
        
        private int factorForLayersField;
        
        private int factorForComponentsField;
        
        private int kindOfRepresentationField;
        
        private int priorityField;
        
        private double deltaAngleField;
        
        /// <remarks/>
        public CNOI_GeoPoint3D START_POINT {
            get {
                return this.sTART_POINTField;
            }
            set {
                this.sTART_POINTField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoPoint3D P1_AXIS {
            get {
                return this.p1_AXISField;
            }
            set {
                this.p1_AXISField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoPoint3D P2_AXIS {
            get {
                return this.p2_AXISField;
            }
            set {
                this.p2_AXISField = value;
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
        public double deltaAngle {
            get {
                return this.deltaAngleField;
            }
            set {
                this.deltaAngleField = value;
            }
        }
    }
}
