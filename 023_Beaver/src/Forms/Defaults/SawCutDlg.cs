/*
 * Serializable saw cut settings: bevel, depth 10, and measure and place codes.
 */
using System;

namespace Beaver.Forms.Defaults
{
    [Serializable]
	public class SawCutDlg
	{
		public double mdBevel;
		public double mdDepth = 10.0;
		public int miMeasure = 1;
		public int miPlace = 2;
	}
}
