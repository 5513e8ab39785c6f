using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XmlSerialization2011
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumApplicationFieldType
	{
		eNOI_APPLICATION_FIELD_OUTSIDE,
		eNOI_APPLICATION_FIELD_INSIDE,
		eNOI_APPLICATION_FIELD_ARCHITECTURE,
		eNOI_APPLICATION_FIELD_CIVIL_ENGINEER
	}
}
