using System;

namespace Welvano
{
	/// <summary>
	/// Serializable roof edge kinds. Rehm is value 0, so an unset field reads as Rehm, while
	/// Unknown is value 1.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum RoofEdgeKindType
	{
		Rehm,
		
		Unknown,
		
		TraufStartKante,
		
		TraufKante,
		
		FirstKante,
		
		Knick,
		
		GratKante,
		
		KehlKante,
		
		GiebelseitenKante,
		
		KehlGiebelseitenKante,

		UntereBegrenzung,

		ObereBegrenzung,

		PolHolesGrenze,
		
		Trennkante,
		
		Lochkante,
		
		XTraufKante,
		
		XGiebelseitenKante,
		
		XLochkante,
	}
}
