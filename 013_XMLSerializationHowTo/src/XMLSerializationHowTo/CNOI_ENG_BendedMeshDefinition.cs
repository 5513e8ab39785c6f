namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_BendedMeshDefinition : CNOI_ENG_Object
    {
        private CNOI_ENG_BendedMeshDefinitionStyle eNGINEER_BENDED_MESH_DEFINITION_STYLEField;
        private CNOI_GeoWireShape3D gEO_CROSS_SECTION_SHAPEField;

        public CNOI_ENG_BendedMeshDefinitionStyle ENGINEER_BENDED_MESH_DEFINITION_STYLE
        {
            get { return eNGINEER_BENDED_MESH_DEFINITION_STYLEField; }
            set { eNGINEER_BENDED_MESH_DEFINITION_STYLEField = value; }
        }

        public CNOI_GeoWireShape3D GEO_CROSS_SECTION_SHAPE
        {
            get { return gEO_CROSS_SECTION_SHAPEField; }
            set { gEO_CROSS_SECTION_SHAPEField = value; }
        }
    }
}
