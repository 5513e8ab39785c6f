/*
 * Serializable start marking settings: the text "Abc", type and position indexes, and defaults for
 * position, width, depth and slope.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class StartMarkingDlg
	{
		public string mText = "Abc";
		public int mTypeIndex;
		public int mPosIndex;
		public double mPosX = 20;
		public double mWidth = 6.0;
		public double mDepth = 1.0;
		public double mSlope = 45.0;
	}
}
