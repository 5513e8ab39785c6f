/*
 * Serializable slot settings: X, Y and Z position, length, width, four depth values, an angle, and
 * the mbARF and mbInfinitDepth flags, all zero or false at first.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class SlotDlg
	{
        public double mdPosX;
        public double mdPosY;
        public double mdPosZ;
        public double mdLen;
        public double mdDepth;
        public double mdWidth;
        public double mdDepth1;
        public double mdDepth2;
        public double mdDepth3;
        public double mdAngle;
        public bool mbARF;
        public bool mbInfinitDepth;
    }
}
