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
	/// timbers of a dormer beside the rafters (insulation and so on)
	/// </summary>
	public class DormerTimbers
	{
		private StringManager mStrMan;
		private NCTreeStructW mTree;
		private DormersBaseParam mParam;
		private RoofStyleW mDormer;
		private Matrix43 mSysMat;
		private int mDormerID = -1;
		private MaterialDefaults mMatDefs;

		public DormerTimbers(StringManager strMan, NCTreeStructW tree, DormersBaseParam param, RoofStyleW dormer,
			Matrix43 sysMat, int dormerID, MaterialDefaults matDefs)
		{
			mStrMan = strMan;
			mTree = tree;
			mParam = param;
			mDormer = dormer;
			mSysMat = sysMat;
			mDormerID = dormerID;
			mMatDefs = matDefs;
		}
	
		public NCTreeStructW CreateDormerTimbersTree()
		{
			return null;
		}

		/// <summary>
		/// die Gaubenhölzer (80210) der Gaube dormerID löschen, bevor sie neu erzeugt werden
		/// </summary>
		public static void DormerTimberBoughDelete(NCTreeStructW tree, int dormerID)
		{
			if (tree == null || dormerID < 0)
				return;
			longArrayW ids = tree.BOUGH_GetTreeIDArray(dormerID, 80210, 80210);
			// a bough inside another one goes with it
			for (int i = 0; i < ids.Count; i++)
				tree.BOUGH_Delete(ids.ItemVal(i));
		}
}
}
