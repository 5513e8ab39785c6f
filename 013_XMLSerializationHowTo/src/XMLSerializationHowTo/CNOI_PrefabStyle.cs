namespace XMLSerializationHowTo
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "SYNOTIXSchema.xsd")]
    public class CNOI_Prefab_ElementStyle : CNOI_Style
    {
        private CNOI_BFT_CatalogAddressStyle eLEMENT_TYPE_CAT_ADDRESSField;

        private CNOI_BFT_CatalogAddressStyle sTATE_CAT_ADDRESSField;

        private CNOI_EnumElementType elementTypeField;

        private CNOI_EnumStateType stateTypeField;

        private CNOI_EnumElementPosition elementPositionField;

        private CNOI_EnumElementWidthType typeOfElementWidthField;

        private CNOI_EnumPanelType typeOfPanelField;

        private CNOI_EnumDeliveryUnitState deliveryUnitStateField;

        private CNOI_EnumLockingType lockingTypeField;

        private int deliveryUnitField;

        private string placementNumberField;

        private int uniqueIdNumberField;

        private ulong progressFieldField;

        public CNOI_BFT_CatalogAddressStyle ELEMENT_TYPE_CAT_ADDRESS
        {
            get { return this.eLEMENT_TYPE_CAT_ADDRESSField; }
            set { this.eLEMENT_TYPE_CAT_ADDRESSField = value; }
        }

        public CNOI_BFT_CatalogAddressStyle STATE_CAT_ADDRESS
        {
            get { return this.sTATE_CAT_ADDRESSField; }
            set { this.sTATE_CAT_ADDRESSField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumElementType elementType
        {
            get { return this.elementTypeField; }
            set { this.elementTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumStateType stateType
        {
            get { return this.stateTypeField; }
            set { this.stateTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumElementPosition elementPosition
        {
            get { return this.elementPositionField; }
            set { this.elementPositionField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumElementWidthType typeOfElementWidth
        {
            get { return this.typeOfElementWidthField; }
            set { this.typeOfElementWidthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPanelType typeOfPanel
        {
            get { return this.typeOfPanelField; }
            set { this.typeOfPanelField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDeliveryUnitState deliveryUnitState
        {
            get { return this.deliveryUnitStateField; }
            set { this.deliveryUnitStateField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumLockingType lockingType
        {
            get { return this.lockingTypeField; }
            set { this.lockingTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int deliveryUnit
        {
            get { return this.deliveryUnitField; }
            set { this.deliveryUnitField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string placementNumber
        {
            get { return this.placementNumberField; }
            set { this.placementNumberField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int uniqueIdNumber
        {
            get { return this.uniqueIdNumberField; }
            set { this.uniqueIdNumberField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong progressField
        {
            get { return this.progressFieldField; }
            set { this.progressFieldField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "SYNOTIXSchema.xsd")]
    public class CNOI_Prefab_ConstructiveElementStyle : CNOI_Style
    {
        private CNOI_Prefab_ConstructiveElementAttributes pREFAB_CONSTRUCTIVE_ELEMENT_ATTRIBUTESField;

        private CNOI_BFT_SlabFreeAttribute[] bFT_SLAB_FREE_ATTRIBUTESField;

        private CNOI_GeoPoint3D pRODUCTION_VIEW_DIRECTIONField;

        private CNOI_GeoPoint3D pRODUCTION_SPAN_DIRECTIONField;

        private CNOI_Prefab_ConstructiveElementGeoData pREFAB_CONSTRUCTIVE_ELEMENT_GEODATAField;

        private CNOI_EnumPrefabType elementTypeField;

        private CNOI_EnumPrefabSplitType elementSplitTypeField;

        private CNOI_EnumPrefabSubType elementSubTypeField;

        private CNOI_EnumPrefabFormType elementFormTypeField;

        private ulong positionNrField;

        public CNOI_Prefab_ConstructiveElementAttributes PREFAB_CONSTRUCTIVE_ELEMENT_ATTRIBUTES
        {
            get { return this.pREFAB_CONSTRUCTIVE_ELEMENT_ATTRIBUTESField; }
            set { this.pREFAB_CONSTRUCTIVE_ELEMENT_ATTRIBUTESField = value; }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_SLAB_FREE_ATTRIBUTE", IsNullable = false)]
        public CNOI_BFT_SlabFreeAttribute[] BFT_SLAB_FREE_ATTRIBUTES
        {
            get { return this.bFT_SLAB_FREE_ATTRIBUTESField; }
            set { this.bFT_SLAB_FREE_ATTRIBUTESField = value; }
        }

        public CNOI_GeoPoint3D PRODUCTION_VIEW_DIRECTION
        {
            get { return this.pRODUCTION_VIEW_DIRECTIONField; }
            set { this.pRODUCTION_VIEW_DIRECTIONField = value; }
        }

        public CNOI_GeoPoint3D PRODUCTION_SPAN_DIRECTION
        {
            get { return this.pRODUCTION_SPAN_DIRECTIONField; }
            set { this.pRODUCTION_SPAN_DIRECTIONField = value; }
        }

        public CNOI_Prefab_ConstructiveElementGeoData PREFAB_CONSTRUCTIVE_ELEMENT_GEODATA
        {
            get { return this.pREFAB_CONSTRUCTIVE_ELEMENT_GEODATAField; }
            set { this.pREFAB_CONSTRUCTIVE_ELEMENT_GEODATAField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabType elementType
        {
            get { return this.elementTypeField; }
            set { this.elementTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabSplitType elementSplitType
        {
            get { return this.elementSplitTypeField; }
            set { this.elementSplitTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabSubType elementSubType
        {
            get { return this.elementSubTypeField; }
            set { this.elementSubTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabFormType elementFormType
        {
            get { return this.elementFormTypeField; }
            set { this.elementFormTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ulong positionNr
        {
            get { return this.positionNrField; }
            set { this.positionNrField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "SYNOTIXSchema.xsd")]
    public class CNOI_Prefab_ConstructiveElementAttributes : CNOI_Style
    {
        private CNOI_BFT_CatalogAddressStyle fACTORY_CAT_ADDRESSField;

        private CNOI_BFT_CatalogAddressStyle cONCRETE_GRADE_CAT_ADDRESSField;

        private CNOI_BFT_CatalogAddressStyle sTEEL_GRADE_CAT_ADDRESSField;

        private CNOI_BFT_CatalogAddressStyle fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField;

        private CNOI_BFT_CatalogAddressStyle sURFACE_CAT_ADDRESSField;

        private string additionalTextToPosnrField;

        private int concreteCoverBottomField;

        private string expositionClassField;

        private double productionMeasure_LengthField;

        private double productionMeasure_WidthField;

        private double productionMeasure_HeightField;

        private bool productionMeasuresConfirmedField;

        private double deliveryMeasure_LengthField;

        private double deliveryMeasure_WidthField;

        private double deliveryMeasure_HeightField;

        private bool deliveryMeasuresConfirmedField;

        private string partDescriptionField;

        private uint unitFactorField;

        private string computationPositionField;

        private uint computationPositionIdField;

        private CNOI_EnumComputationUnit computationUnitForCustomerField;

        private CNOI_EnumComputationUnit computationUnitForFactoryField;

        private double computationValueForCustomerField;

        private double computationValueForFactoryField;

        private double placingAngleField;

        private CNOI_EnumPrefabUsing prefabUsingField;

        private CNOI_EnumPrefabAssemblyState assemblyStateField;

        private CNOI_EnumPrefabRefPointType refpointToPrefabField;

        private bool labelingCreateField;

        private CNOI_EnumPrefabStaircaseModelingOfFirstStairType modelingOfFirstStairTypeField;

        private double firstStairLeftSideTopLengthField;

        private double firstStairLeftSideBottomLengthField;

        private double firstStairRightSideTopLengthField;

        private double firstStairRightSideBottomLengthField;

        private double firstStairHeightField;

        private double firstStairHeightBelowField;

        private double firstStairHeightAboveField;

        private double firstStairAngleField;

        private bool firstStairSymmetricField;

        private CNOI_EnumPrefabStaircaseModelingOfLastStairType modelingOfLastStairTypeField;

        private double lastStairLeftSideTopLengthField;

        private double lastStairLeftSideBottomLengthField;

        private double lastStairRightSideTopLengthField;

        private double lastStairRightSideBottomLengthField;

        private double lastStairHeightField;

        private double lastStairHeightBelowField;

        private double lastStairHeightAboveField;

        private double lastStairAngleField;

        private bool lastStairSymmetricField;

        public CNOI_BFT_CatalogAddressStyle FACTORY_CAT_ADDRESS
        {
            get { return this.fACTORY_CAT_ADDRESSField; }
            set { this.fACTORY_CAT_ADDRESSField = value; }
        }

        public CNOI_BFT_CatalogAddressStyle CONCRETE_GRADE_CAT_ADDRESS
        {
            get { return this.cONCRETE_GRADE_CAT_ADDRESSField; }
            set { this.cONCRETE_GRADE_CAT_ADDRESSField = value; }
        }

        public CNOI_BFT_CatalogAddressStyle STEEL_GRADE_CAT_ADDRESS
        {
            get { return this.sTEEL_GRADE_CAT_ADDRESSField; }
            set { this.sTEEL_GRADE_CAT_ADDRESSField = value; }
        }

        public CNOI_BFT_CatalogAddressStyle FIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESS
        {
            get { return this.fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField; }
            set { this.fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField = value; }
        }

        public CNOI_BFT_CatalogAddressStyle SURFACE_CAT_ADDRESS
        {
            get { return this.sURFACE_CAT_ADDRESSField; }
            set { this.sURFACE_CAT_ADDRESSField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextToPosnr
        {
            get { return this.additionalTextToPosnrField; }
            set { this.additionalTextToPosnrField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int concreteCoverBottom
        {
            get { return this.concreteCoverBottomField; }
            set { this.concreteCoverBottomField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string expositionClass
        {
            get { return this.expositionClassField; }
            set { this.expositionClassField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double productionMeasure_Length
        {
            get { return this.productionMeasure_LengthField; }
            set { this.productionMeasure_LengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double productionMeasure_Width
        {
            get { return this.productionMeasure_WidthField; }
            set { this.productionMeasure_WidthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double productionMeasure_Height
        {
            get { return this.productionMeasure_HeightField; }
            set { this.productionMeasure_HeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool productionMeasuresConfirmed
        {
            get { return this.productionMeasuresConfirmedField; }
            set { this.productionMeasuresConfirmedField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deliveryMeasure_Length
        {
            get { return this.deliveryMeasure_LengthField; }
            set { this.deliveryMeasure_LengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deliveryMeasure_Width
        {
            get { return this.deliveryMeasure_WidthField; }
            set { this.deliveryMeasure_WidthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deliveryMeasure_Height
        {
            get { return this.deliveryMeasure_HeightField; }
            set { this.deliveryMeasure_HeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool deliveryMeasuresConfirmed
        {
            get { return this.deliveryMeasuresConfirmedField; }
            set { this.deliveryMeasuresConfirmedField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string partDescription
        {
            get { return this.partDescriptionField; }
            set { this.partDescriptionField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint unitFactor
        {
            get { return this.unitFactorField; }
            set { this.unitFactorField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string computationPosition
        {
            get { return this.computationPositionField; }
            set { this.computationPositionField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint computationPositionId
        {
            get { return this.computationPositionIdField; }
            set { this.computationPositionIdField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumComputationUnit computationUnitForCustomer
        {
            get { return this.computationUnitForCustomerField; }
            set { this.computationUnitForCustomerField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumComputationUnit computationUnitForFactory
        {
            get { return this.computationUnitForFactoryField; }
            set { this.computationUnitForFactoryField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double computationValueForCustomer
        {
            get { return this.computationValueForCustomerField; }
            set { this.computationValueForCustomerField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double computationValueForFactory
        {
            get { return this.computationValueForFactoryField; }
            set { this.computationValueForFactoryField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double placingAngle
        {
            get { return this.placingAngleField; }
            set { this.placingAngleField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabUsing PrefabUsing
        {
            get { return this.prefabUsingField; }
            set { this.prefabUsingField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabAssemblyState AssemblyState
        {
            get { return this.assemblyStateField; }
            set { this.assemblyStateField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabRefPointType refpointToPrefab
        {
            get { return this.refpointToPrefabField; }
            set { this.refpointToPrefabField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LabelingCreate
        {
            get { return this.labelingCreateField; }
            set { this.labelingCreateField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabStaircaseModelingOfFirstStairType ModelingOfFirstStairType
        {
            get { return this.modelingOfFirstStairTypeField; }
            set { this.modelingOfFirstStairTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairLeftSideTopLength
        {
            get { return this.firstStairLeftSideTopLengthField; }
            set { this.firstStairLeftSideTopLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairLeftSideBottomLength
        {
            get { return this.firstStairLeftSideBottomLengthField; }
            set { this.firstStairLeftSideBottomLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairRightSideTopLength
        {
            get { return this.firstStairRightSideTopLengthField; }
            set { this.firstStairRightSideTopLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairRightSideBottomLength
        {
            get { return this.firstStairRightSideBottomLengthField; }
            set { this.firstStairRightSideBottomLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairHeight
        {
            get { return this.firstStairHeightField; }
            set { this.firstStairHeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairHeightBelow
        {
            get { return this.firstStairHeightBelowField; }
            set { this.firstStairHeightBelowField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairHeightAbove
        {
            get { return this.firstStairHeightAboveField; }
            set { this.firstStairHeightAboveField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double FirstStairAngle
        {
            get { return this.firstStairAngleField; }
            set { this.firstStairAngleField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool FirstStairSymmetric
        {
            get { return this.firstStairSymmetricField; }
            set { this.firstStairSymmetricField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPrefabStaircaseModelingOfLastStairType ModelingOfLastStairType
        {
            get { return this.modelingOfLastStairTypeField; }
            set { this.modelingOfLastStairTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairLeftSideTopLength
        {
            get { return this.lastStairLeftSideTopLengthField; }
            set { this.lastStairLeftSideTopLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairLeftSideBottomLength
        {
            get { return this.lastStairLeftSideBottomLengthField; }
            set { this.lastStairLeftSideBottomLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairRightSideTopLength
        {
            get { return this.lastStairRightSideTopLengthField; }
            set { this.lastStairRightSideTopLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairRightSideBottomLength
        {
            get { return this.lastStairRightSideBottomLengthField; }
            set { this.lastStairRightSideBottomLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairHeight
        {
            get { return this.lastStairHeightField; }
            set { this.lastStairHeightField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairHeightBelow
        {
            get { return this.lastStairHeightBelowField; }
            set { this.lastStairHeightBelowField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairHeightAbove
        {
            get { return this.lastStairHeightAboveField; }
            set { this.lastStairHeightAboveField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double LastStairAngle
        {
            get { return this.lastStairAngleField; }
            set { this.lastStairAngleField = value; }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool LastStairSymmetric
        {
            get { return this.lastStairSymmetricField; }
            set { this.lastStairSymmetricField = value; }
        }
    }
}
