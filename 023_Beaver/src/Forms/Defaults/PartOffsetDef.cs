/*
 * Four plain offsets, each zero until set.
 */
using BeaverDll.Common;
using BeaverDll;

namespace Beaver.Forms.Defaults
{
	public class PartOffsetDef
	{
		public double dOffset1;
		public double dOffset2;
		public double dOffset3;
		public double dOffset4;
	}
}
