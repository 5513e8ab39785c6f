using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// Names are written verbatim, so the spelling TESSELATION is part of the format.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Shader_Stage{
		TESSELATION,
		VERTEX,
		GEOMETRY,
		FRAGMENT
	}
}
