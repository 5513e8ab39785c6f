using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// template of a partial roof read from the tree
	/// </summary>
	public class RoofPartialTemplate
	{
		private NCTreeStructW mTree;
		private int mRoofPartialID = -1;
		private bool mAskManuel;

		public RoofPartialTemplate(NCTreeStructW tree, int roofPartialID, bool askManuel)
		{
			mTree = tree;
			mRoofPartialID = roofPartialID;
			mAskManuel = askManuel;
		}
	
		public RoofPartialBaseW thePartialRoof;

		public NCTreeStructW CreateTreeFromPartial87(bool bWithRoofLayer)
		{
			return null;
		}

		public void SetHeadProfilToTimber(NCTreeStructW tree, bool b)
		{
		}

		public void SetStandardMaterials(NCTreeStructW tree)
		{
		}
}
}
