/*
 * Oblique scarf joint settings: ARF code, depth, length, and boring diameter, count and distance,
 * with automatic borings on by default.
 */
namespace Beaver.Forms.Defaults
{
	public class ObliqueScarfJointDlg
	{
		public int miARF;

		public double mdDepth = 1.5;

		public double mdLength = 25.0;

        public double mdBoreDiameter = 1.6;

        public int miCntBorings = 1;

        public double mdDisBoring = 5.0;

        public bool mbBoringsAuto = true;

        public double mdDeepDiameter;
        public double mdDeepDepth;
	}
}
