using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumDatumPlane
	{
		eNOI_NEG_Z_PLANE,
		eNOI_Z_PLANE,
		eNOI_NEG_Y_PLANE,
		eNOI_Y_PLANE,
		eNOI_NEG_X_PLANE,
		eNOI_X_PLANE
	}
}
