namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_TextPositionNumberStyle : CNOI_ENG_Style {
        
        private CNOI_EnumBarTextPositionNumberType positionNumberTypeField;
        
        private CNOI_EnumBarTextPositionLocationType positionNumberLocationTypeField;
        
        private int positionNumberCircleSizeField;
        
        private int positionNumberPenField;
        
        private int positionNumberColorField;
        
        private int positionNumberBorderPenField;
        
        private int positionNumberBorderColorField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarTextPositionNumberType positionNumberType {
            get {
                return this.positionNumberTypeField;
            }
            set {
                this.positionNumberTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarTextPositionLocationType positionNumberLocationType {
            get {
                return this.positionNumberLocationTypeField;
            }
            set {
                this.positionNumberLocationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumberCircleSize {
            get {
                return this.positionNumberCircleSizeField;
            }
            set {
                this.positionNumberCircleSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumberPen {
            get {
                return this.positionNumberPenField;
            }
            set {
                this.positionNumberPenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumberColor {
            get {
                return this.positionNumberColorField;
            }
            set {
                this.positionNumberColorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumberBorderPen {
            get {
                return this.positionNumberBorderPenField;
            }
            set {
                this.positionNumberBorderPenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int positionNumberBorderColor {
            get {
                return this.positionNumberBorderColorField;
            }
            set {
                this.positionNumberBorderColorField = value;
            }
        }
    }
}
