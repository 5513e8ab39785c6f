namespace XmlSerialization2011
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class CNOI_BasisDimensionPoint
    {
        private DIMENSION_POINT dIMENSION_POINTField;
        private DIMENSION_POINT rEFERENCE_POINTField;
        private DIMENSION_POINT eXTENSION_LINE_POINTField;
        private CNOI_BasisPointSymbol2D bASIS_POINTSYMBOL2DField;
        private bool extensionLineLengthIsModifiedField;

        public DIMENSION_POINT DIMENSION_POINT
        {
            get
            {
                return this.dIMENSION_POINTField;
            }
            set
            {
                this.dIMENSION_POINTField = value;
            }
        }

        public DIMENSION_POINT REFERENCE_POINT
        {
            get
            {
                return this.rEFERENCE_POINTField;
            }
            set
            {
                this.rEFERENCE_POINTField = value;
            }
        }

        public DIMENSION_POINT EXTENSION_LINE_POINT
        {
            get
            {
                return this.eXTENSION_LINE_POINTField;
            }
            set
            {
                this.eXTENSION_LINE_POINTField = value;
            }
        }

        public CNOI_BasisPointSymbol2D BASIS_POINTSYMBOL2D
        {
            get
            {
                return this.bASIS_POINTSYMBOL2DField;
            }
            set
            {
                this.bASIS_POINTSYMBOL2DField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool extensionLineLengthIsModified
        {
            get
            {
                return this.extensionLineLengthIsModifiedField;
            }
            set
            {
                this.extensionLineLengthIsModifiedField = value;
            }
        }
    }
}
