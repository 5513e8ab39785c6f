namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_StirrupCageStyle : CNOI_ENG_Style {
        
        private CNOI_EnumBarsProductionSite productionSiteField;
        
        private CNOI_EnumBarsFittingSite fittingSiteField;
        
        private CNOI_EnumBarsHowToInsert howToInsertField;
        
        private CNOI_EnumBarsOutfitter outfitterField;
        
        private CNOI_EnumBarsAvailability availabilityField;
        
        private CNOI_EnumBarsThroughJoint throughJointField;
        
        private string descriptionField;
        
        private int positionNumberField;
        
        private double lengthField;
        
        private int makeConField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsProductionSite productionSite {
            get {
                return this.productionSiteField;
            }
            set {
                this.productionSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsFittingSite fittingSite {
            get {
                return this.fittingSiteField;
            }
            set {
                this.fittingSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsHowToInsert howToInsert {
            get {
                return this.howToInsertField;
            }
            set {
                this.howToInsertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsOutfitter outfitter {
            get {
                return this.outfitterField;
            }
            set {
                this.outfitterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsAvailability availability {
            get {
                return this.availabilityField;
            }
            set {
                this.availabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsThroughJoint throughJoint {
            get {
                return this.throughJointField;
            }
            set {
                this.throughJointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumber {
            get {
                return this.positionNumberField;
            }
            set {
                this.positionNumberField = value;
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
        public int makeCon {
            get {
                return this.makeConField;
            }
            set {
                this.makeConField = value;
            }
        }
    }
}
