using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Forms.Roof.Defaults;

namespace Beaver.Common.Roof.Dormer
{
	/// <summary>
	/// dormers of a roof
	/// </summary>
	public class Dormers
	{
		private bool mIsCalledFromDormebex;
		private StringManager mStrMan;

		public Dormers(bool isCalledFromDormebex, StringManager strMan)
		{
			mIsCalledFromDormebex = isCalledFromDormebex;
			mStrMan = strMan;
		}
	
		public RoofStyleW CreateDormerArc(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerBat(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerHip(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerSaddel(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerShed(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerTrapezoid(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public RoofStyleW CreateDormerTriangle(DormersBaseParam values, RoofStyleW dormer)
		{
			return null;
		}

		public static NCTreeStructW CreateRoofStyleForAdjustment(MDIParent mdi, ref RoofStyleW roofBase)
		{
			return null;
		}

		public static void setInfPurlin(RoofCreaseW crease, int index, double value)
		{
		}
}
}
