using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumContourLineLabelType
	{
		eNOI_CONTOUR_LINE_LABEL_ON,
		eNOI_CONTOUR_LINE_LABEL_ABOVE,
		eNOI_CONTOUR_LINE_LABEL_BELOW
	}
}
