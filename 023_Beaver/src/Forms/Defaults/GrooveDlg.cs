/*
 * Serializable groove settings: X and Y position, width, depth, length and an additional flag,
 * mostly with defaults.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class GrooveDlg
	{
		public double mPosX;
		public double mPosY = 4.0;
		public double mWidth = 2.0;
		public double mDepth = 2.0;
		public double mLength = 100.0;
        public bool mAdditional;
	}
}
