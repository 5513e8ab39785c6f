using System;
using System.Xml.Serialization;

namespace grendgine_collada{
	/// <summary>
	/// COLLADA altitude modes whose lowercase names are the exact XML text.
	/// </summary>
	[Serializable()]
	[XmlType(Namespace="http://www.collada.org/2005/11/COLLADASchema")]
	public enum Grendgine_Collada_Geographic_Location_Altitude_Mode{
		absolute,
		relativeToGround
	}
}
