using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA sampler filter kinds, serialized by member name within the COLLADA namespace.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_FX_Sampler_Common_Filter_Type{
		NONE,
		NEAREST,
		LINEAR,
		ANISOTROPIC
	}
}
