using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA format hint ranges, serialized by member name in the COLLADA namespace.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Format_Hint_Range{
		SNORM,
		UNORM,
		SINT,
		UINT,
		FLOAT
	}
}
