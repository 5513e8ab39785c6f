using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA alpha operand values, read and written by member name in the COLLADA namespace.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Argument_Alpha_Operand{
		SRC_ALPHA,
		ONE_MINUS_SRC_ALPHA
	}
}
