using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XmlSerialization2011
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumClothoidType
	{
		eNOI_CLOTHOID,
		eNOI_PARABOLA_QUADRATIC,
		eNOI_PARABOLA_GENERAL
	}
}
