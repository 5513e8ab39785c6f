using System;

namespace Welvano
{
	/// <summary>
	/// Serializable dormer kinds; Undefined is value 0, so an unset field reads as Undefined.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum DormerKindType
	{
		Undefined,
		
		Sattel,
		
		Fledermaus,
		
		Walm,
		
		Schlepp,
		
		Spitz,
		
		Tonne,
		
		Trapez,

		Terasse,
	}
}
