namespace XMLSerializationHowTo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_SteelProfileCalcRules : CNOI_BFT_Style {
        
        private CNOI_BFT_CatalogAddressStyle[] sTEEL_PROFIL_INSIDE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] sTEEL_PROFIL_EDGE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] sTEEL_PROFIL_END_EDGE_CAT_ADDRESSField;
        
        private bool doubleProfilesField;
        
        private double distanceField;
        
        private double roundingOffValueField;
        
        private double shorteningValueField;
        
        private double minimumLengthField;
        
        [System.Xml.Serialization.XmlElementAttribute("STEEL_PROFIL_INSIDE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] STEEL_PROFIL_INSIDE_CAT_ADDRESS {
            get {
                return this.sTEEL_PROFIL_INSIDE_CAT_ADDRESSField;
            }
            set {
                this.sTEEL_PROFIL_INSIDE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STEEL_PROFIL_EDGE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] STEEL_PROFIL_EDGE_CAT_ADDRESS {
            get {
                return this.sTEEL_PROFIL_EDGE_CAT_ADDRESSField;
            }
            set {
                this.sTEEL_PROFIL_EDGE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STEEL_PROFIL_END_EDGE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] STEEL_PROFIL_END_EDGE_CAT_ADDRESS {
            get {
                return this.sTEEL_PROFIL_END_EDGE_CAT_ADDRESSField;
            }
            set {
                this.sTEEL_PROFIL_END_EDGE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool doubleProfiles {
            get {
                return this.doubleProfilesField;
            }
            set {
                this.doubleProfilesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roundingOffValue {
            get {
                return this.roundingOffValueField;
            }
            set {
                this.roundingOffValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shorteningValue {
            get {
                return this.shorteningValueField;
            }
            set {
                this.shorteningValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minimumLength {
            get {
                return this.minimumLengthField;
            }
            set {
                this.minimumLengthField = value;
            }
        }
    }
}
