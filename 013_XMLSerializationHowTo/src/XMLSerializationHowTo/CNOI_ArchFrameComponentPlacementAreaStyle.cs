namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchFrameComponentPlacementAreaStyle : CNOI_Style {
        
        private string distanceTypeField;
        
        private int placementTypeField;
        
        private int rafterCountField;
        
        private int endTypeField;
        
        private double distanceField;
        
        private double overhang_1Field;
        
        private double overhang_2Field;
        
        private double widthField;
        
        private double thickness0Field;
        
        private double thickness1Field;
        
        private double planeHeight0Field;
        
        private double planeHeight1Field;
        
        private double pointFrom0Field;
        
        private double pointFrom1Field;
        
        private double pointTo0Field;
        
        private double pointTo1Field;
        
        private double placementAngleField;
        
        private double restLenghtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string distanceType {
            get {
                return this.distanceTypeField;
            }
            set {
                this.distanceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int placementType {
            get {
                return this.placementTypeField;
            }
            set {
                this.placementTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rafterCount {
            get {
                return this.rafterCountField;
            }
            set {
                this.rafterCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int endType {
            get {
                return this.endTypeField;
            }
            set {
                this.endTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overhang_1 {
            get {
                return this.overhang_1Field;
            }
            set {
                this.overhang_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overhang_2 {
            get {
                return this.overhang_2Field;
            }
            set {
                this.overhang_2Field = value;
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
        public double thickness0 {
            get {
                return this.thickness0Field;
            }
            set {
                this.thickness0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double thickness1 {
            get {
                return this.thickness1Field;
            }
            set {
                this.thickness1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double planeHeight0 {
            get {
                return this.planeHeight0Field;
            }
            set {
                this.planeHeight0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double planeHeight1 {
            get {
                return this.planeHeight1Field;
            }
            set {
                this.planeHeight1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pointFrom0 {
            get {
                return this.pointFrom0Field;
            }
            set {
                this.pointFrom0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pointFrom1 {
            get {
                return this.pointFrom1Field;
            }
            set {
                this.pointFrom1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pointTo0 {
            get {
                return this.pointTo0Field;
            }
            set {
                this.pointTo0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double pointTo1 {
            get {
                return this.pointTo1Field;
            }
            set {
                this.pointTo1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double placementAngle {
            get {
                return this.placementAngleField;
            }
            set {
                this.placementAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double restLenght {
            get {
                return this.restLenghtField;
            }
            set {
                this.restLenghtField = value;
            }
        }
    }
}
