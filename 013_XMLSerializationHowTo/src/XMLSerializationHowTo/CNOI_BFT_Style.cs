namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FreeNKBau_ProfilePathStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_TextAttributes))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FreeAttribute))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SlabFreeAttribute))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_ConstructionElementConnectorStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_WallReinforcementStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_WallElementLayerStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_WallDesignAttributes))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SteelProfileCalcRules))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FloorInputValues))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_TrimmerCalcRules))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_RecessAttributesStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_BasicReinforcementResult))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FloorElementStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_CatalogAttributesStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_BendingShapeStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SupportAttributes))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FloorElementationSupportStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_WallElementationStylePtr))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_FloorElementationStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_WallElementStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_CatalogAddressStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_ElementStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_ConnectionStyle))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public abstract class CNOI_BFT_Style : CNOI_Style {
    }
}
