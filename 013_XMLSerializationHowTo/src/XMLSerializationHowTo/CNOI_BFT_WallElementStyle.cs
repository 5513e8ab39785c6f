namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_WallElementStyle : CNOI_BFT_Style {
        
        private CNOI_BFT_CatalogAddressStyle[] fACTORY_CAT_ADDRESSField;
        
        private ushort positionNrField;
        
        private ushort specialProductionTypeField;
        
        private string additionalTextToPosnrField;
        
        private string shutterAttributesField;
        
        private double maxWidthOfChaseForSpecialFormworkField;
        
        private int automaticRotateForPaletteField;
        
        private CNOI_EnumChangedForSlabType changedForSlab_GeneralField;
        
        private double spanDirectionField;
        
        [System.Xml.Serialization.XmlElementAttribute("FACTORY_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] FACTORY_CAT_ADDRESS {
            get {
                return this.fACTORY_CAT_ADDRESSField;
            }
            set {
                this.fACTORY_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort positionNr {
            get {
                return this.positionNrField;
            }
            set {
                this.positionNrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort specialProductionType {
            get {
                return this.specialProductionTypeField;
            }
            set {
                this.specialProductionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextToPosnr {
            get {
                return this.additionalTextToPosnrField;
            }
            set {
                this.additionalTextToPosnrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shutterAttributes {
            get {
                return this.shutterAttributesField;
            }
            set {
                this.shutterAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxWidthOfChaseForSpecialFormwork {
            get {
                return this.maxWidthOfChaseForSpecialFormworkField;
            }
            set {
                this.maxWidthOfChaseForSpecialFormworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int automaticRotateForPalette {
            get {
                return this.automaticRotateForPaletteField;
            }
            set {
                this.automaticRotateForPaletteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumChangedForSlabType changedForSlab_General {
            get {
                return this.changedForSlab_GeneralField;
            }
            set {
                this.changedForSlab_GeneralField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double spanDirection {
            get {
                return this.spanDirectionField;
            }
            set {
                this.spanDirectionField = value;
            }
        }
    }
}
