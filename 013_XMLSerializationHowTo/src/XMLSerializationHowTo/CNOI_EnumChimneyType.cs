using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumChimneyType
	{
		eNOI_NotSet,
		eNOI_RoundChimney,
		eNOI_Chimney_1RoundFlue,
		eNOI_Chimney_1RoundFlue_1VentPipe,
		eNOI_Chimney_1RoundFlue_2VentPipes,
		eNOI_Chimney_2RoundFlues,
		eNOI_Chimney_2RoundFlues_1CenterVentPipe,
		eNOI_Chimney_2RoundFlues_1LeftVentPipe,
		eNOI_Chimney_2RoundFlues_1RightVentPipe,
		eNOI_Chimney_2RoundFlues_2VentPipes,
		eNOI_Chimney_1RectangleFlue,
		eNOI_Chimney_1RectangleFlue_1VentPipe,
		eNOI_Chimney_1RectangleFlue_2VentPipes,
		eNOI_Chimney_2RectangleFlues,
		eNOI_Chimney_2RectangleFlues_1CenterVentPipe,
		eNOI_Chimney_2RectangleFlues_1LeftVentPipe,
		eNOI_Chimney_2RectangleFlues_1RightVentPipe,
		eNOI_Chimney_2RectangleFlues_2VentPipes
	}
}
