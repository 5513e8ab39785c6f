using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumAsValues
	{
		e_BASIC,
		e_ADDITIONAL_PERCENTUAL_INCREASE,
		e_ADDITIONAL_EFFECTIVE_DEPTH,
		e_ADDITIONAL_REDISTRIBUTION,
		e_ADDITIONAL_PUNCHING_AREA
	}
}
