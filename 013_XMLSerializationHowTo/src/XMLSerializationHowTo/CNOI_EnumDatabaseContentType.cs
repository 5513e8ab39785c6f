using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumDatabaseContentType
	{
		eNOI_DATABASE_CONTENT_BLANK,
		eNOI_DATABASE_CONTENT_CONSTRUCTION,
		eNOI_DATABASE_CONTENT_REINFORCEMENT3D,
		eNOI_DATABASE_CONTENT_REINFORCEMENT2D,
		eNOI_DATABASE_CONTENT_MESH,
		eNOI_DATABASE_CONTENT_FEM_PLATE,
		eNOI_DATABASE_CONTENT_FEM_WALL
	}
}
