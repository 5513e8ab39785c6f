using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumComputationUnit
	{
		eNOI_COMPUTATIONUNIT_NONE,
		eNOI_COMPUTATIONUNIT_UNIT,
		eNOI_COMPUTATIONUNIT_LENGTH,
		eNOI_COMPUTATIONUNIT_AREA,
		eNOI_COMPUTATIONUNIT_VOLUME
	}
}
