/*
 * Serializable settings for a component along cut: depth, position and two flags.
 */
using System;
using BeaverDll.Common;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class CompoAlongCutDlg
	{
		public double mDepth;

		public double mPosX;

		public bool mAdditional;

		public bool mFreistich;
	}
}
