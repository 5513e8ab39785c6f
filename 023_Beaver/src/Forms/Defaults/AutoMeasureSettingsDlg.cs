/*
 * Holds the stored auto-measure text and angle indexes, both defaulting to 1. Clone copies both
 * byte values into a new instance, so a change to the copy leaves the original unchanged.
 */
using System.Drawing;
using System.Windows.Forms;
using SysCol = System.Drawing.Color;

using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms.Defaults
{
	///Auto measure defaults dialog
	public class AutoMeasureSettingsDlg
	{
		public AutoMeasureSettingsDlg Clone() 
		{             
			AutoMeasureSettingsDlg copy = new AutoMeasureSettingsDlg();
			copy.mTextItem = mTextItem;
			copy.mAngleItem = mAngleItem;
			return copy;             
		}

		public byte mTextItem = 1;
		public byte mAngleItem = 1;		
	}
}
