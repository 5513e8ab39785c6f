using System;

namespace Welvano
{
	/// <summary>
	/// Serializable choice among three lowercase members; orthogonal is the default value 0.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum TraufArtType {
		orthogonal,
		
		vertical,
		
		tapered,
	}
}
