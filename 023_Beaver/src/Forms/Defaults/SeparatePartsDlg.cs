/*
 * Serializable settings for separating parts: an allowance, peg sizes and bevel, hole expansions,
 * and dovetail offset, width, cone, cross and depth. It also holds a connection type, a trim flag,
 * and lap length and offset. mdPegLenUnlimited and mdPegCrossCenter are bools that start true,
 * while mbAngular and mCompoTrim start false.
 */
using System;
using System.Xml.Serialization;
using BeaverDll;
using BeaverDll.Common;
using Beaver.Forms.Edit;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class SeparatePartsDlg
	{
		public double mdAdd;
		public double mdPegDisplacement;
		public double mdJointWidth;
		public double mdHoleExpanding;
		public double mdHoleExpandingBegin;
		public double mdHoleExpandingEnd;
		public double mdPegBevel;
		public bool mbAngular;
		public double mdDoveLen;
		public double mdPegLen = 12;
		public double mdPegWidth = 4;
		public double mdPegDepth = 6;
		public double mdPegCrossM = 4;
		public double mdHoleDeepening = 0.5;
		public double mdDoveOffset = 2;
		public double mdDoveWidth = 4.5;
		public double mdDoveCone = 7.5;
		public double mdDoveCross = 4;
		public double mdDoveDepth = 2.8;
        public bool mdPegLenUnlimited = true;
        public bool mdPegCrossCenter = true;
		public eConnectType mConType;
        public bool mCompoTrim;

        public double mLapLength = 15.0;
        public double mLapOffset = 2.0;
	}
}
