using System;

namespace Welvano
{
	/// <summary>
	/// Serializable unit choice; MM is the default value 0.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum UnitsType {
		MM,
		
		Inch,
	}
}
