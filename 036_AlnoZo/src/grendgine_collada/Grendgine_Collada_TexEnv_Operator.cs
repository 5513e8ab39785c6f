using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// REPLACE is 0, and the names serialize verbatim as COLLADA XML text.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_TexEnv_Operator{
		REPLACE,
		MODULATE,
		DECAL,
		BLEND,
		ADD
	}
}
