namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_WallElementLayerStyle : CNOI_BFT_Style {
        
        private CNOI_BFT_CatalogAddressStyle cONCRETE_GRADE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle sTEEL_GRADE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle lATTICE_GIRDER_CAT_ADDRESSField;
        
        private CNOI_BFT_WallReinforcementStyleVector bFT_REINFORCEMENT_LEAFSField;
        
        private ushort nrField;
        
        private string nameField;
        
        private string expositionClassField;
        
        private string materialField;
        
        private string surfaceNameField;
        
        private double thicknessOfLayerField;
        
        private double shorteningOfBottomField;
        
        private double shorteningOfTopField;
        
        private double latticeGirderShorteningOfBottomField;
        
        private double latticeGirderShorteningOfTopField;
        
        private CNOI_EnumReinforcementMode reinforcementModeField;
        
        private bool providedByTheCustomerField;
        
        private bool steelProfileLayerField;
        
        public CNOI_BFT_CatalogAddressStyle CONCRETE_GRADE_CAT_ADDRESS {
            get {
                return this.cONCRETE_GRADE_CAT_ADDRESSField;
            }
            set {
                this.cONCRETE_GRADE_CAT_ADDRESSField = value;
            }
        }
        
        public CNOI_BFT_CatalogAddressStyle STEEL_GRADE_CAT_ADDRESS {
            get {
                return this.sTEEL_GRADE_CAT_ADDRESSField;
            }
            set {
                this.sTEEL_GRADE_CAT_ADDRESSField = value;
            }
        }
        
        public CNOI_BFT_CatalogAddressStyle LATTICE_GIRDER_CAT_ADDRESS {
            get {
                return this.lATTICE_GIRDER_CAT_ADDRESSField;
            }
            set {
                this.lATTICE_GIRDER_CAT_ADDRESSField = value;
            }
        }
        
        public CNOI_BFT_WallReinforcementStyleVector BFT_REINFORCEMENT_LEAFS {
            get {
                return this.bFT_REINFORCEMENT_LEAFSField;
            }
            set {
                this.bFT_REINFORCEMENT_LEAFSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort nr {
            get {
                return this.nrField;
            }
            set {
                this.nrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string expositionClass {
            get {
                return this.expositionClassField;
            }
            set {
                this.expositionClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string surfaceName {
            get {
                return this.surfaceNameField;
            }
            set {
                this.surfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double thicknessOfLayer {
            get {
                return this.thicknessOfLayerField;
            }
            set {
                this.thicknessOfLayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shorteningOfBottom {
            get {
                return this.shorteningOfBottomField;
            }
            set {
                this.shorteningOfBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shorteningOfTop {
            get {
                return this.shorteningOfTopField;
            }
            set {
                this.shorteningOfTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latticeGirderShorteningOfBottom {
            get {
                return this.latticeGirderShorteningOfBottomField;
            }
            set {
                this.latticeGirderShorteningOfBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double latticeGirderShorteningOfTop {
            get {
                return this.latticeGirderShorteningOfTopField;
            }
            set {
                this.latticeGirderShorteningOfTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumReinforcementMode reinforcementMode {
            get {
                return this.reinforcementModeField;
            }
            set {
                this.reinforcementModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool providedByTheCustomer {
            get {
                return this.providedByTheCustomerField;
            }
            set {
                this.providedByTheCustomerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool steelProfileLayer {
            get {
                return this.steelProfileLayerField;
            }
            set {
                this.steelProfileLayerField = value;
            }
        }
    }
}
