/*
 * Serializable holder of default numbers and flags with no logic; mdCross starts at -9999, while
 * the other measures start at zero or small positive values.
 */
using System;
using Beaver.Common;
using BeaverDll.Common;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class DovetailJointDlg
    {
        public double mdLen = 0;
        public double mDepth = 0;       
        
        public double mdOffset = 2;
        public double mdWidth = 4.5;
		public double mdDeepening = 0;
		public double mdCone = 7.5;
		public double mdDisplacement = 0;
		public double mdCross = -9999;
		public int mARF = 0;
        public int mDirTyp = 1;
		public bool mbPegLenUnlimited = true;
		public bool mbPegCrossCenter = true;
	}
}
