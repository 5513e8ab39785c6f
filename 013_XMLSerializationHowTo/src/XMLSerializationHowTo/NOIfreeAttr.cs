namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SlabFreeAttribute))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public abstract class CNOI_BFT_FreeAttribute : CNOI_BFT_Style {
        
        private CNOI_EnumFreeAttributeType typeField;
        
        private int idField;
        
        private string nameField;
        
        private bool validField;
        
        private string attributeResultField;
        
        private string stringValueField;
        
        private int intValueField;
        
        private double doubleValueField;
        
        private bool boolValueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumFreeAttributeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        public bool valid {
            get {
                return this.validField;
            }
            set {
                this.validField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributeResult {
            get {
                return this.attributeResultField;
            }
            set {
                this.attributeResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stringValue {
            get {
                return this.stringValueField;
            }
            set {
                this.stringValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int intValue {
            get {
                return this.intValueField;
            }
            set {
                this.intValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double doubleValue {
            get {
                return this.doubleValueField;
            }
            set {
                this.doubleValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool boolValue {
            get {
                return this.boolValueField;
            }
            set {
                this.boolValueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_SlabFreeAttribute : CNOI_BFT_FreeAttribute {
        
        private CNOI_BFT_TextAttributes tEXT_ATTRIBUTES_ON_GROUNDPLANField;
        
        private CNOI_BFT_TextAttributes tEXT_ATTRIBUTES_ON_SLAB_EDIT_PANELS_PLANField;
        
        private CNOI_EnumFreeAttributeWriteType writeTypeOnGroundplanField;
        
        private CNOI_EnumFreeAttributeWriteType writeTypeOnSlabEditPanelsPlanField;
        
        private CNOI_EnumFreeAttributeWriteType writeTypeOnSlabEditPanelsPlanTableField;
        
        public CNOI_BFT_TextAttributes TEXT_ATTRIBUTES_ON_GROUNDPLAN {
            get {
                return this.tEXT_ATTRIBUTES_ON_GROUNDPLANField;
            }
            set {
                this.tEXT_ATTRIBUTES_ON_GROUNDPLANField = value;
            }
        }
        
        public CNOI_BFT_TextAttributes TEXT_ATTRIBUTES_ON_SLAB_EDIT_PANELS_PLAN {
            get {
                return this.tEXT_ATTRIBUTES_ON_SLAB_EDIT_PANELS_PLANField;
            }
            set {
                this.tEXT_ATTRIBUTES_ON_SLAB_EDIT_PANELS_PLANField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumFreeAttributeWriteType writeTypeOnGroundplan {
            get {
                return this.writeTypeOnGroundplanField;
            }
            set {
                this.writeTypeOnGroundplanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumFreeAttributeWriteType writeTypeOnSlabEditPanelsPlan {
            get {
                return this.writeTypeOnSlabEditPanelsPlanField;
            }
            set {
                this.writeTypeOnSlabEditPanelsPlanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumFreeAttributeWriteType writeTypeOnSlabEditPanelsPlanTable {
            get {
                return this.writeTypeOnSlabEditPanelsPlanTableField;
            }
            set {
                this.writeTypeOnSlabEditPanelsPlanTableField = value;
            }
        }
    }
}
