using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
    /// <remarks/>
	[System.SerializableAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
	public class CNOI_BFT_DoubleWallElement : CNOI_BFT_WallElement
	{
	}
}
