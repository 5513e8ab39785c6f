/*
 * Serializable edge-groove settings: position, width, depth, length and an additional flag.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class EdgeGrooveDlg
	{
		public double mPosX;
		public double mWidth = 2.0;
		public double mDepth = 2.0;
		public double mLength = 100.0;
        public bool mAdditional;
	}
}
