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
	/// rafters (arch, cambered) and roof sill of a dormer
	/// </summary>
	public class DormerRafters
	{
		private MDIParent mMdiParent;
		private DormersBaseParam mValues;
		private NCTreeStructW mTree;
		private int mDormerID = -1;
		private int mDormerNodeInternID = -1;
		private StringManager mStrMan;

		public DormerRafters(MDIParent mdiParent, DormersBaseParam values, NCTreeStructW tree, int dormerID, StringManager strMan)
		{
			mMdiParent = mdiParent;
			mValues = values;
			mTree = tree;
			mDormerID = dormerID;
			mStrMan = strMan;
		}

		public DormerRafters(MDIParent mdiParent, DormersBaseParam values, NCTreeStructW tree, int dormerNodeInternID, int dormerID, StringManager strMan)
			: this(mdiParent, values, tree, dormerID, strMan)
		{
			mDormerNodeInternID = dormerNodeInternID;
		}
	
		public void CreateArchRafters(bool bDelArcs, bool bDelBoards)
		{
		}

		public void CreateCamberedRafters(bool bDelArcs, bool bDelBoards)
		{
		}

		public void CreateDormerRafters(bool b)
		{
		}

		public void CreateRoofSill(NCTreeStructW tree, int a, int b)
		{
		}

		/// <summary>
		/// The index-th dormer node (80201, as FromRoofAss creates it under the dormers node) of the
		/// tree; -1 when there is none.
		/// </summary>
		public static int GetDormerID(NCTreeStructW tree, int index = 0)
		{
			if (tree == null || index < 0)
				return -1;
			longArrayW ids = tree.BOUGH_GetTreeIDArray(0, 80201, 80201);
			if (ids == null || index >= ids.Count)
				return -1;
			return ids.ItemVal(index);
		}
}
}
