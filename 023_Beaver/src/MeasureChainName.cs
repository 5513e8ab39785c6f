using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver
{
	/// <summary>
	/// names of the automatic measure chains, one per row of MeasureChainData
	/// </summary>
	[Serializable]
	public class MeasureChainName
	{
		public List<string> mMeasureNameList;

		public MeasureChainName()
		{
		}

		/// <summary>
		/// XML file of the chain names of the type (0 roof, 1 wall, 2 purlin, ...)
		/// </summary>
		public static string GetXmlFilePath(int type)
		{
			return Globals.mStandardPath + "XmlFiles\\MeasureChainName" + type + ".xml";
		}
	}
}
