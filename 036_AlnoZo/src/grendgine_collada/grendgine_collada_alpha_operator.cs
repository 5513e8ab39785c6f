using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// XmlSerializer writes these names verbatim, so renaming one breaks existing files.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Alpha_Operator{
		REPLACE,
		MODULATE,
		ADD,
		ADD_SIGNED,
		INTERPOLATE,
		SUBTRACT
	}
}
