using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumContinuousBeamAssignmentState
	{
		eNOI_StateOfAssignment_Undefined,
		eNOI_StateOfAssignment_DirectBeam,
		eNOI_StateOfAssignment_Assigned,
		eNOI_StateOfAssignment_DirectBeamCalculated,
		eNOI_StateOfAssignment_AssignedCalculated
	}
}
