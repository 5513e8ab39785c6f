using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBarsLengthCalculation
	{
		eNOI_LABEL_OUTER_BORDER_SUMMERIZE_LENGTH,
		eNOI_LABEL_AXIS_SUMMERIZE_LENGTH,
		eNOI_LABEL_INNER_BORDER_BARS_SUMMERIZE_LENGTH,
		eNOI_LABEL_OUTER_BORDER_EXACT_LENGTH,
		eNOI_LABEL_AXIS_EXACT_LENGTH
	}
}
