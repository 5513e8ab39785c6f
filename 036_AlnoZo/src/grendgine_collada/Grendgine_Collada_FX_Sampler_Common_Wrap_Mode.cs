using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA sampler wrap modes, read and written as these names; WRAP is value 0 and so the
	/// default.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_FX_Sampler_Common_Wrap_Mode{
		WRAP,
		MIRROR,
		CLAMP,
		BORDER,
		MIRROR_ONCE,
		REPEAT,
		CLAMP_TO_EDGE,
		MIRRORED_REPEAT
	}
}
