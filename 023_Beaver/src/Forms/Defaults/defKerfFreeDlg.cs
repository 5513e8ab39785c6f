/*
 * Kerf settings: a support distance and two border distances, int switches with purlin width
 * unlimited and boring starting at 1, and marking on.
 */
namespace Beaver.Forms.Defaults
{
	public class defKerfFreeDlg
	{
		public double mdSuppDistance;

		public double mdBorderDistance;

		public double mdBorderDistance2;

		public int mPurlinWidthUnlimited = 1;

		public int mWithBoring = 1;

		public int mAusrissFrei;

		public int mFreistich;

		public bool mbMarking = true;
	}
}
