using System;

namespace Welvano
{
	/// <summary>
	/// Serializable timber member kinds. Rehm is value 0 and so the default, while Unknown comes
	/// last at value 19.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum TimberKindType
	{
		Rehm,
		
		Schwelle,
		
		Stiehl,
		
		Riegel,
		
		StartStrebe,
		
		EndStrebe,
		
		Randbalken,

		Balken,
		
		InnerRandbalken,
		
		Sparren,
		
		GratSparren,
		
		KehlSparren,
		
		RoofRandbalken,
		
		Fusspfette,
		
		Firstpfette,
		
		Mittelpfette,
		
		KehlBalken,
		
		Knick,
		
		Wechsel,

		Unknown
	}
}
