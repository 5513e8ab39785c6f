using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// The uppercase names are the XML values, so renaming one breaks existing COLLADA files.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Modifier_Value{
		CONST,
		UNIFORM,
		VARYING,
		STATIC,
		VOLATILE,
		EXTERN,
		SHARED
	}
}
