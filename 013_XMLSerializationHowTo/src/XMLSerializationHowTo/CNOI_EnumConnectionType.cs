using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumConnectionType
	{
		eNOI_TypeOfConnection_Undefined,
		eNOI_TypeOfConnection_CB_1_outer,
		eNOI_TypeOfConnection_CB_1_inner,
		eNOI_TypeOfConnection_CB_2_outer,
		eNOI_TypeOfConnection_CB_2_inner,
		eNOI_TypeOfConnection_CB_3_outer,
		eNOI_TypeOfConnection_CB_3_inner,
		eNOI_TypeOfConnection_CB_4,
		eNOI_TypeOfConnection_CF_1_only_column,
		eNOI_TypeOfConnection_CF_1
	}
}
