using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// UNDEFINED is 0 and the default, and the names are the XML text.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Sampler_Behavior{
		UNDEFINED,
		CONSTANT,
		GRADIENT,
		CYCLE,
		OSCILLATE,
		CYCLE_RELATIVE
	}
}
