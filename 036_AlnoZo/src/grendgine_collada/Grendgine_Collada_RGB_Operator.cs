using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// Names serialize verbatim. Declaration order sets the values, with REPLACE as 0.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_RGB_Operator{
		REPLACE,
		MODULATE,
		ADD,
		ADD_SIGNED,
		INTERPOLATE,
		SUBTRACT,
		DOT3_RGB,
		DOT3_RGBA
	}
}
