/*
 * Holds slide-way settings for an aperture, with a left and a right flag and four sizes, each with
 * a default, plus a Clone that copies them into a new instance.
 */
namespace Beaver.Forms.Defaults
{
	public class ApertureParam
	{
		public bool mSlideWayLeft = true;
		public bool mSlideWayRight = true;
		public double mSlideWayWidth = 4.0;
        public double mSlideWayHeight = 3.0;
        public double mSlideTopOver = 2.5;
        public double mSlideBottomOver = 2.5;

        public ApertureParam()
        {
        }

		/// <summary>
		/// Sets all six fields on a fresh instance, and since each field is a bool or a double,
		/// changing the clone never touches the original.
		/// </summary>
		public ApertureParam Clone()
		{
			ApertureParam apertureParam = new ApertureParam();
			apertureParam.mSlideWayLeft = this.mSlideWayLeft;
			apertureParam.mSlideWayRight = this.mSlideWayRight;
			apertureParam.mSlideWayWidth = this.mSlideWayWidth;
			apertureParam.mSlideWayHeight = this.mSlideWayHeight;
			apertureParam.mSlideTopOver = this.mSlideTopOver;
			apertureParam.mSlideBottomOver = this.mSlideBottomOver;
			return apertureParam;
		}
	}
}
