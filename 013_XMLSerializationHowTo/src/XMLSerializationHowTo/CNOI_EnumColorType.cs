using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XmlSerialization2011
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumColorType
	{
		eNOI_NOTRANSITION,
		eNOI_ONECOLORTRANSITION,
		eNOI_TWOCOLORTRANSITION
	}
}
