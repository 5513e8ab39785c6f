using System;

namespace Welvano
{
	/// <summary>
	/// Serializable roof height reference; Absolute is the default value 0.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum RoofHeightRefType {
		Absolute,
		
		FFB,
		
		RFB,
	}
}
