/*
 * Serializable defaults for a circulating rabbet: recess, Z length, depth, width and radius, plus
 * integer codes for corner shape and reference side.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
    public class CirculatingRabbetDlg
    {
        public double mdRecess;
        public double mdLenZ = 18;
        public double mdDepth = 4;
        public double mdWidth = 8;
        public double mdRadius = 10;
        public int miCornerShape = 1;
        public int miRefSide = 4;
    }
}
