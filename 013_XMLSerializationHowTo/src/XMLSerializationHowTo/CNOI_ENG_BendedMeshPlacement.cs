namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_BendedMeshPlacement : CNOI_ENG_Object
    {
        private CNOI_ENG_MeshPlacementStyle eNGINEER_MESH_PLACEMENT_STYLEField;

        public CNOI_ENG_MeshPlacementStyle ENGINEER_MESH_PLACEMENT_STYLE
        {
            get { return eNGINEER_MESH_PLACEMENT_STYLEField; }
            set { eNGINEER_MESH_PLACEMENT_STYLEField = value; }
        }
    }
}
