/*
 * Serializable parameter set with distance, depth, diameter, two overhangs, two fix flags, a
 * minimum penetration depth, and X/Y copy counts, spacings and offsets, plus a Clone that copies
 * each field.
 */
using System;
using DevComponents.DotNetBar;
using MCppLink;
using DoubleEdit;
using Beaver.Common;
using BeaverDll.Common;



namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class FreeBoringParaDlgParam
    {
        // General parameters
        public double mdDistance = 2;
        public double mdDepth = 0;
        public double mdDiameter = 1.2;
        public double mdOverhang1 = 0;
        public double mdOverhang2 = 0;
        public bool mDistanceFix = false;
        public bool mDepthFix = false;
        // pierce
        // Minimum Depth to pierce wood, with it piercing it can be configured to break off the drill where the wood stands out otherwise
        public double mdMinPentrateDepth = 0;
        // copy
        public long mCopyCntX = 0;
        public long mCopyCntY = 0;
        public double mCopyDisX = 50;
        public double mCopyDisY = 20;
        public double mCopyOffsetX1 = 20;
        public double mCopyOffsetX2 = -20;

        public FreeBoringParaDlgParam()
        {
        }

		/// <summary>
		/// Copies all fourteen fields one by one into a new instance; a field added to the class
		/// but left out here keeps its default in the copy.
		/// </summary>
		public FreeBoringParaDlgParam Clone()
		{
			FreeBoringParaDlgParam dlg = new FreeBoringParaDlgParam();

			dlg.mdDistance = this.mdDistance;
			dlg.mdDepth = this.mdDepth;
			dlg.mdDiameter = this.mdDiameter;
			dlg.mdOverhang1 = this.mdOverhang1;
			dlg.mdOverhang2 = this.mdOverhang2;
			dlg.mDistanceFix = this.mDistanceFix;
			dlg.mDepthFix = this.mDepthFix;
			dlg.mdMinPentrateDepth = this.mdMinPentrateDepth;
			dlg.mCopyCntX = this.mCopyCntX;
			dlg.mCopyCntY = this.mCopyCntY;
			dlg.mCopyDisX = this.mCopyDisX;
			dlg.mCopyDisY = this.mCopyDisY;
			dlg.mCopyOffsetX1 = this.mCopyOffsetX1;
			dlg.mCopyOffsetX2 = this.mCopyOffsetX2;
			return dlg;
		}
	}
}
