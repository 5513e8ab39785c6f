namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_TextPointerStyle : CNOI_ENG_Style {
        
        private uint snoopPointField;
        
        private int startSymbolIDField;
        
        private int endSymbolIDField;
        
        private int startSymbolSizeField;
        
        private int endSymbolSizeField;
        
        private int lineNumberField;
        
        private int atPercentField;
        
        private int textPositionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint snoopPoint {
            get {
                return this.snoopPointField;
            }
            set {
                this.snoopPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int startSymbolID {
            get {
                return this.startSymbolIDField;
            }
            set {
                this.startSymbolIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int endSymbolID {
            get {
                return this.endSymbolIDField;
            }
            set {
                this.endSymbolIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int startSymbolSize {
            get {
                return this.startSymbolSizeField;
            }
            set {
                this.startSymbolSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int endSymbolSize {
            get {
                return this.endSymbolSizeField;
            }
            set {
                this.endSymbolSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lineNumber {
            get {
                return this.lineNumberField;
            }
            set {
                this.lineNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int atPercent {
            get {
                return this.atPercentField;
            }
            set {
                this.atPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int textPosition {
            get {
                return this.textPositionField;
            }
            set {
                this.textPositionField = value;
            }
        }
    }
}
