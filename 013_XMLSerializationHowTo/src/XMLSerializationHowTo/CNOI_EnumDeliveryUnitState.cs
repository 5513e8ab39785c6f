using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumDeliveryUnitState
	{
		eNOI_StateOfDelivery_Undefined,
		eNOI_StateOfDelivery_Phase_ReadyForEditing,
		eNOI_StateOfDelivery_Phase_Temporary,
		eNOI_StateOfDelivery_DefiniteDeliveryUnit,
		eNOI_StateOfDelivery_TransferedToMES,
		eNOI_StateOfDelivery_ReadyForProduction,
		eNOI_StateOfDelivery_PlanedForProduction,
		eNOI_StateOfDelivery_FinishedDeliveryUnit,
		eNOI_StateOfDelivery_DeliveredDeliveryUnit
	}
}
