using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA format hint precisions; DEFAULT is value 0 and serializes by name.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Format_Hint_Precision{
		DEFAULT,
		LOW,
		MID,
		HIGH,
		MAX
	}
}
