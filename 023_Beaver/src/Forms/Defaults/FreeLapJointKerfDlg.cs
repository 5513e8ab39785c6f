/*
 * Settings for a free lap joint kerf: a CNC unit, two angles and a depth.
 */
namespace Beaver.Forms.Defaults
{
	public class FreeLapJointKerfDlg
	{
		public int miCncUnit;

		public double mdAngle1;

		public double mdAngle2;

		public double mdDepth = 5.0;
	}
}
