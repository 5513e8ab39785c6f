namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BendedMeshDefinition))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BendedMeshPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_FFUnit))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_CircularAreaReinf))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsDefinitionPolygon))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_StirrupCage))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_TextPointer))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_Text))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_SpiralReinf))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_ReinforcementGroup))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_PointSymbol2D))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsDefinitionNormal))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_PlaneMeshPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_PlaneMeshDefinition))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_2dBarRepresentation))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_2dBarPolygon))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_AreaReinfDefinition))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarPlacementConnection))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_AreaReinfPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_View))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsTangentialPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsRotationalPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BarsLinearPlacement))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_AgentPoint))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_FiligranAgentPoint))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_HalfenAgentPoint))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public abstract class CNOI_ENG_Object : CNOI_DBObject
    {
        protected CNOI_ENG_Object()
        {
        }
    }
}
