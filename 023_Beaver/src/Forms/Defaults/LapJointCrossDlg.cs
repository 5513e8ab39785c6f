/*
 * Serializable cross lap joint settings: fix and boring flags, step and cone depths, cut length,
 * enlargement, ARF code, two depths starting at -1, and bore diameter.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class LapJointCrossDlg
	{
		
		public bool mbFix1;

		public bool mbFix2;

		public bool mbWithBoring;

		public double mdDepthStep;

		public double mdDepthCone;

		public double mdCutLength;

        public double mdEnlargement;

        public int miARF;

		public double mdDepth1 = -1.0;
        
        public double mdDepth2 = -1.0;

        public double mdBoreDiameter = 1.6;
	}
}
