using XMLSerializationHowTo;

namespace XMLSerializationHowTo
{
    /// <remarks/>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SteelStudWallElement))]
	[System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_SolidWallElement))]
	[System.Xml.Serialization.XmlInclude(typeof(CNOI_BFT_DoubleWallElement))]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
	public abstract class CNOI_BFT_WallElement : CNOI_DBObject
	{
		private CNOI_BFT_ElementStyle bFT_ELEMENT_STYLEField;

		private CNOI_BFT_WallElementStyle bFT_WALL_ELEMENT_STYLEField;

		/// <remarks/>
		public CNOI_BFT_ElementStyle BFT_ELEMENT_STYLE
		{
			get
			{
				return this.bFT_ELEMENT_STYLEField;
			}
			set
			{
				this.bFT_ELEMENT_STYLEField = value;
			}
		}

		/// <remarks/>
		public CNOI_BFT_WallElementStyle BFT_WALL_ELEMENT_STYLE
		{
			get
			{
				return this.bFT_WALL_ELEMENT_STYLEField;
			}
			set
			{
				this.bFT_WALL_ELEMENT_STYLEField = value;
			}
		}
	}
}
