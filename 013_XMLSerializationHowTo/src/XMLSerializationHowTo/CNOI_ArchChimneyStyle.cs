namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchChimneyStyle : CNOI_Style {
        
        private CNOI_EnumChimneyType typeField;
        
        private double angleField;
        
        private double diameterField;
        
        private double widthField;
        
        private double thicknessField;
        
        private double flue1DiameterField;
        
        private double flue1WidthField;
        
        private double flue1ThicknessField;
        
        private double flue2DiameterField;
        
        private double flue2WidthField;
        
        private double flue2ThicknessField;
        
        private double ventPipe1WidthField;
        
        private double ventPipe1ThicknessField;
        
        private double ventPipe2WidthField;
        
        private double ventPipe2ThicknessField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumChimneyType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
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
        public double thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue1Diameter {
            get {
                return this.flue1DiameterField;
            }
            set {
                this.flue1DiameterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue1Width {
            get {
                return this.flue1WidthField;
            }
            set {
                this.flue1WidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue1Thickness {
            get {
                return this.flue1ThicknessField;
            }
            set {
                this.flue1ThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue2Diameter {
            get {
                return this.flue2DiameterField;
            }
            set {
                this.flue2DiameterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue2Width {
            get {
                return this.flue2WidthField;
            }
            set {
                this.flue2WidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double flue2Thickness {
            get {
                return this.flue2ThicknessField;
            }
            set {
                this.flue2ThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ventPipe1Width {
            get {
                return this.ventPipe1WidthField;
            }
            set {
                this.ventPipe1WidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ventPipe1Thickness {
            get {
                return this.ventPipe1ThicknessField;
            }
            set {
                this.ventPipe1ThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ventPipe2Width {
            get {
                return this.ventPipe2WidthField;
            }
            set {
                this.ventPipe2WidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ventPipe2Thickness {
            get {
                return this.ventPipe2ThicknessField;
            }
            set {
                this.ventPipe2ThicknessField = value;
            }
        }
    }
}
