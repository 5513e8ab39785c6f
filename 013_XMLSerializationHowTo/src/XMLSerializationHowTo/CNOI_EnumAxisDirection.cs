using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumAxisDirection
	{
		e_AXIS_ON_LEFT_SIDE,
		e_AXIS_CENTERED,
		e_AXIS_ON_RIGHT_SIDE,
		e_AXIS_POSITION_IS_FREE
	}
}
