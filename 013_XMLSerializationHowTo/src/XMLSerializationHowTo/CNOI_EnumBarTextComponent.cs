using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumBarTextComponent
	{
		e_STEEL_BAR_POSITION_NUMBER,
		e_STEEL_BAR_QUANTITY,
		e_STEEL_BAR_DIAMETER,
		e_STEEL_BAR_STEEL_GRADE,
		e_STEEL_BAR_BAR_SHAPE,
		e_STEEL_BAR_DISTANCE,
		e_STEEL_BAR_LENGTH,
		e_STEEL_BAR_LEVEL,
		e_STEEL_BAR_LOCATION,
		e_STEEL_BAR_FREE_TEXT,
		e_STEEL_BAR_DIAMETER_SYMBOL
	}
}
