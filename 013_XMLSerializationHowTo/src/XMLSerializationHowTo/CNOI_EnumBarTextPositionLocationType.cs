using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBarTextPositionLocationType
	{
		e_STEEL_BAR_POSITION_WITHOUT_LOCATION,
		e_STEEL_BAR_POSITION_LEFT_LOCATION,
		e_STEEL_BAR_POSITION_RIGHT_LOCATION
	}
}
