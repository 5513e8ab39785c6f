/*
 * Holds default caption settings: five text-item indexes, each starting at 1, and a roof tile edge
 * flag that starts as true.
 */
using System.Drawing;
using System.Windows.Forms;
using SysCol = System.Drawing.Color;

using BeaverDll.Common;
using BeaverDll.View2D;

namespace Beaver.Forms.Defaults
{
	public class CaptionSettingsDlg
	{
		public byte mTextItemCNC = 1;
		public byte mTextItemSLI = 1;
		public byte mTextItemWALL = 1;
		public byte mTextItemLEN = 1;
		public byte mTextItemOther = 1;
		public bool mUseRoofTileEdges = true;

	}
}
