using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumAreaPaintStyleFlag
	{
		eNOI_NOTHING,
		eNOI_HATCH,
		eNOI_PATTERN,
		eNOI_FILLING,
		eNOI_GRADIENT_FILLING,
		eNOI_FACESTYLE,
		eNOI_TEXTURE
	}
}
