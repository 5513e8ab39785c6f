using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumDataVersion
	{
		eNOI_Data_Version_1,
		eNOI_Data_Version_2,
		eNOI_Data_Version_3,
		eNOI_Data_Version_4,
		eNOI_Data_Version_5,
		eNOI_Data_Version_6,
		eNOI_Data_Version_7,
		eNOI_Data_Version_8,
		eNOI_Data_Version_9,
		eNOI_Data_Version_10
	}
}
