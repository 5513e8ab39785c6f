using System;

namespace Welvano
{
	/// <summary>
	/// Serializable roof side shapes, with Undefined as the default value 0.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[global::System.SerializableAttribute()]
	public enum RoofSideEnumType
	{
		Undefined,
		
		Walm,
		
		Giebel,
		
		Krueppelwalm,
		
		KrueppelwalmMitLoch,
		
		Mansard,
		
		/// <summary>
		/// In XML, Pult is matched as "Pult " including its trailing space.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnumAttribute("Pult ")]
		Pult,
		
		Tonne,
		
		Flach,
		
		MultipleBreaks,
	}
}
