/*
 * Serializable lap joint kerf settings: box size, support and border distances, several int and
 * bool switches, bore diameter 1.6, and a complete-across code starting at 1.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class LapJointKerfDlg
	{
		public double mdBoxWidth = 10.0;

        public double mdBoxHeight = 20.0;

		public int mWithBoring;

		public double mSupportingDis;

		public double mBorderDis1;

		public double mBorderDis2;

		public int mAusrissFrei;

		public int mFreistich;

        public bool mbAddLap;

        public bool mbConvertToPocket;

        public bool mbLimitToPocket;

        public double mdBoreDiameter = 1.6;

        public int mLapJointCompleteAcross = 1;

        public bool mbMarking = true;
	}
}
