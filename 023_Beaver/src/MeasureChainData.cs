using System;
using System.Collections.Generic;
using BeaverDll.Common;

namespace Beaver
{
	/// <summary>
	/// data of the automatic measure chains: one row per chain, each row holds its flags as bits
	/// (0: from the ground, 1: active, from 2 on four flags per component), and one distance per
	/// row in cm
	/// </summary>
	[Serializable]
	public class MeasureChainData
	{
		public List<int> mMeasureDataList;
		public List<double> mDistances;
		/// <summary>
		/// distance between two chains in cm, the default for every row
		/// </summary>
		public double mDistance;

		public MeasureChainData()
		{
		}

		/// <summary>
		/// flag bit of the row
		/// </summary>
		public bool this[int row, int bit]
		{
			get { return (mMeasureDataList[row] & (1 << bit)) != 0; }
			set
			{
				if (value)
					mMeasureDataList[row] |= (1 << bit);
				else
					mMeasureDataList[row] &= ~(1 << bit);
			}
		}

		/// <summary>
		/// XML file of the chains of the type (0 roof, 1 wall, 2 purlin, ...)
		/// </summary>
		public static string GetXmlFilePath(int type)
		{
			return Globals.mStandardPath + "XmlFiles\\MeasureChainData" + type + ".xml";
		}
	}
}
