using BeaverDll.MeasureUtils;
using BeaverDll;

namespace Beaver.Forms.Defaults
{
	/// <summary>
	/// Measure display settings with a nested format object that is copied separately.
	/// </summary>
	public class FreeMeasureSettingsDlg
	{
		public byte mTextItem= 1;
		public byte mPenItem;
		public eMeasureEdges mMeasureEdge = eMeasureEdges.mReference;
        public int miColor;
		public double mLineDistance =1.0;
        public bool mDottedRelationLine;
		public MeasureFormatPara mPara = new MeasureFormatPara();

		/// <summary>
		/// Returns a new object with mPara copied through MeasureFormatPara's copy constructor, so
		/// later edits to the clone's format do not reach the original.
		/// </summary>
		public FreeMeasureSettingsDlg Clone()
		{
			return new FreeMeasureSettingsDlg
			{
				mTextItem = this.mTextItem, 
				mPenItem = this.mPenItem,
				mMeasureEdge = this.mMeasureEdge,
                miColor = this.miColor,
                mDottedRelationLine = this.mDottedRelationLine,
				mLineDistance = this.mLineDistance,
				mPara = new MeasureFormatPara(this.mPara)
			};
		}
	}
}
