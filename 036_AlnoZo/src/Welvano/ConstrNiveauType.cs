/*
 * Two serializable enums, one for construction levels and one for openings, and each ends in
 * Unknown.
 */
using System;

namespace Welvano
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum ConstrNiveauType {
        Absolute,

		OKFF,
		
		OKRD,
		
		UKRD,
		
		DUB,
		
		RUN,

		OKFF0,

		OKRD0,

		UKRDm1,

		DUBm1,

		/// <summary>
		/// In XML this member is written and read as the text &lt;Unknown&gt;, not as its member
		/// name.
		/// </summary>
		[System.Xml.Serialization.XmlEnumAttribute("<Unknown>")]
		Unknown,
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum OpeningTypeName
	{
		Door,

		Opening,
		
		Window,

		[System.Xml.Serialization.XmlEnumAttribute("<Unknown>")]
        Unknown,
	}
}
