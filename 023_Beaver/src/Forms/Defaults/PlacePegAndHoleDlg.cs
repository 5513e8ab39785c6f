/*
 * Serializable peg-and-hole defaults: peg width, length, cross size, depth and bevel; hole
 * deepening and expanding at begin and end; notch depth; boring diameter, border distance and
 * offsets; radius; and joint width. miAngular is an int that starts at 1. Every bool switch starts
 * false.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class PlacePegAndHoleDlg
	{
		public double mdPegWidth = 4.0;

        public double mdPegLen = 12.0;

        public double mdPegCrossM = 4.0;

        public double mdPegDepth = 6.0;

        public double mdHoleDeepening = 0.5;

        public int miAngular = 1;

        public bool mbFixPegLen;

        public bool mbCreateNotch;

        public bool mbMortiseAcross;

        public double mdPegDisplacement;

        public double mdHoleExpanding;

        public double mdHoleExpandingBegin;

        public double mdHoleExpandingEnd;

        public bool mbWithBoring;

        public double mdBoreAlongOffset;

        public double mdBoringDiameter = 1.6;

        public double mdBoringBorderDistance = 1.5;

        public double mdDepthNotch = 2.0;

        public double mdPegBevel;

        public double mdRadius = 1.0;

        public double mdBoreAttractOffset=0.10;

        public bool mbCentrally;

        public double mdJointWidth;
	}
}
