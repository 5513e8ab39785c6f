/*
 * Holds three defaults: two integer settings starting at 0 and a depth of 5.0.
 */
using Beaver.Forms.Defaults;
using BeaverDll.View2D;

namespace Beaver.Forms.Defaults
{
	public class FreeLapJoinKerfDlg
	{
		//ModeCNCUnit
		public int miCncUnit = 0;
		//ARF
		public int miARF = 0;
		//Deepth
		public double mdDepth = 5.000;
	}
}
