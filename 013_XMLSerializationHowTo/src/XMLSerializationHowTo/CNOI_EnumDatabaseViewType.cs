using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
	[Serializable]
	[GeneratedCode("xsd", "2.0.50727.3038")]
	[XmlType(Namespace="NOISchema.xsd")]
	public enum CNOI_EnumDatabaseViewType
	{
		eNOI_DATABASE_VIEW_BLANK,
		eNOI_DATABASE_VIEW_PROJECTION,
		eNOI_DATABASE_VIEW_DETAIL,
		eNOI_DATABASE_VIEW_PLAN,
		eNOI_DATABASE_VIEW_TOTAL,
		eNOI_DATABASE_VIEW_FLOOR_PLAN,
		eNOI_DATABASE_VIEW_STRUCTURE,
		eNOI_DATABASE_VIEW_SECTION,
		eNOI_DATABASE_VIEW_UNDERSIDE,
		eNOI_DATABASE_VIEW_ISOMETRIC,
		eNOI_DATABASE_VIEW_PERSPECTIVE
	}
}
