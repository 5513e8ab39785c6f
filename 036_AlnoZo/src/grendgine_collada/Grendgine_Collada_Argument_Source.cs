using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA argument sources, serialized as member names in the COLLADA schema namespace.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Argument_Source{
		TEXTURE,
		CONSTANT,
		PRIMARY,
		PREVIOUS
	}
}
