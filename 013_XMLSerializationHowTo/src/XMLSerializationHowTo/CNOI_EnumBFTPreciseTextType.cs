using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBFTPreciseTextType
	{
		eNOI_BFT_PRECISE_TEXTTYPE_UNDEFINED,
		eNOI_BFT_PRECISE_TEXTTYPE_LENGTH_WIDTH_WEIGHT,
		eNOI_BFT_PRECISE_TEXTTYPE_UNDER_POSITIONNR,
		eNOI_BFT_PRECISE_TEXTTYPE_EDGETEXT,
		eNOI_BFT_PRECISE_TEXTTYPE_INSITUCONCRETE,
		eNOI_BFT_PRECISE_TEXTTYPE_SLABATTRIBUTE
	}
}
