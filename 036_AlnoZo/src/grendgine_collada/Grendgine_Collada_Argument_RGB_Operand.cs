using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA RGB operand values; XML text matches the member names as they stand.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Argument_RGB_Operand{
		SRC_COLOR,
		ONE_MINUS_SRC_COLOR,
		SRC_ALPHA,
		ONE_MINUS_SRC_ALPHA
	}
}
