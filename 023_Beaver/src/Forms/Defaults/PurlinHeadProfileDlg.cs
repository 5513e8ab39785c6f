/*
 * Serializable purlin head profile settings: a profile type, an angular flag, and position and
 * length for the _c and _r variants. It also holds length, radius, head start and depth for the
 * Konvex and Konkav groups, front and back switches, cut length and angle, and depth values with a
 * maximum of 7 and a minimum of 1.
 */
using System;
using System.Xml.Serialization;
using BeaverDll.Common;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class PurlinHeadProfileDlg
	{
		public eHeadProfileTyp mTyp;

		public bool mbAngular = true;

		public double mdLengthKonvex;

        public double mdPosX_c;

        public double mdPosX_r = 30.0;

        public double mdLength_c = 48.0;

        public double mdLength_r = 48.0;

        public double mdRadiusKonvex = 6.0;

        public double mdHeadstartKonvex = 1.0;

        public double mdDepthKonvex = 8.0;

        public double mdLengthKonkav = 7.0;

        public double mdRadiusKonkav = 6.0;

        public double mdHeadstartKonkav = 1.0;

        public double mdDepthKonkav = 1.0;

        public bool mbProfileBack = true;

        public bool mbProfileFront = true;

        public double mdLengthCut = 5.0;

        public double mdAngleCut = 45.0;

        public double mdDepth = 4.0;

        public double mdDepth1 = 4.0;

        public double mdDepthMax = 7.0;

        public double mdDepthMin = 1.0;

        public double mdDepth2 = 4.0;
	}
}
