/*
 * Serializable lap joint settings: fix and boring flags, ARF code, two depths starting at -1,
 * length and bore diameter.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class LapJointDlg
	{
		public bool mbFix1;

		public bool mbFix2;

		public bool mbWithBoring;

		public int miARF;

		public double mdDepth1 = -1.0;

		public double mdDepth2 = -1.0;

		public double mdLength = 10.0;

        public double mdBoreDiameter = 1.6;
	}
}
