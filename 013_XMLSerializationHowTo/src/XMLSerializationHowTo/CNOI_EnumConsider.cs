using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumConsider
	{
		eNOI_CONSIDER_NOTHING,
		eNOI_CONSIDER_FLOOR_SURFACE,
		eNOI_CONSIDER_CEILING_SURFACE,
		eNOI_CONSIDER_AUTOMATIC
	}
}
