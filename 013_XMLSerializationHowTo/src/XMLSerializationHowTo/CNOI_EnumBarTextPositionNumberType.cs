using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBarTextPositionNumberType
	{
		e_STEEL_BAR_POSITION_NUMBER_WITHOUT_TYP,
		e_STEEL_BAR_POSITION_NUMBER_CIRCLE,
		e_STEEL_BAR_POSITION_NUMBER_ELLIPSE,
		e_STEEL_BAR_POSITION_NUMBER_RECTANGLE
	}
}
