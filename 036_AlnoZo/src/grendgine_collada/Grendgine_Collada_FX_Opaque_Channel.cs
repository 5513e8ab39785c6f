using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA opaque channel modes; XML text must match these member names exactly.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_FX_Opaque_Channel{
		A_ONE,
		RGB_ZERO,
		A_ZERO,
		RGB_ONE
	}
}
