using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBFTTextReferencePoint
	{
		eNOI_TEXT_REFPOINT_LEFT_BOTTOM,
		eNOI_TEXT_REFPOINT_RIGHT_BOTTOM,
		eNOI_TEXT_REFPOINT_RIGHT_TOP,
		eNOI_TEXT_REFPOINT_LEFT_TOP,
		eNOI_TEXT_REFPOINT_MID_MID,
		eNOI_TEXT_REFPOINT_MID_BOTTOM,
		eNOI_TEXT_REFPOINT_RIGHT_MID,
		eNOI_TEXT_REFPOINT_MID_TOP,
		eNOI_TEXT_REFPOINT_LEFT_MID
	}
}
