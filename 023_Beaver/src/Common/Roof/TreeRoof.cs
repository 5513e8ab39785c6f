using System;
using System.Collections.Generic;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// roof functions on the project tree
	/// </summary>
	public class TreeRoof
	{
		private MDIParent mMdi;
		private NCTreeStructW mTree;
		private StringManager mStrMan;
		private string mTextOfFunction;
		private Matrix43W mMatrix;
		private bool mWithUndo;

		public TreeRoof(MDIParent mdi, string textOfFunction)
		{
			mMdi = mdi;
			mTextOfFunction = textOfFunction;
			if (mdi != null)
			{
				mTree = mdi.NcTree;
				mStrMan = mdi.StrMan;
			}
		}

		public TreeRoof(MDIParent mdi, NCTreeStructW tree, Matrix43W matrix)
			: this(mdi, (string)null)
		{
			mTree = tree;
			mMatrix = matrix;
		}

		public TreeRoof(bool withUndo, NCTreeStructW tree, StringManager strMan)
		{
			mWithUndo = withUndo;
			mTree = tree;
			mStrMan = strMan;
		}
	
		public bool ComputeAndReplace(RoofStyleW roofStyle, int roofStyleID, bool bCnc02)
		{
			return false;
		}

		public bool ReplaceRoof(NCTreeStructW roofTree, int roofStyleID)
		{
			return false;
		}

		public void CreateQuantityRoofSurfaces(int buildSectionID, bool bAll)
		{
		}

		public void CreateRoofEndBoards(PolygonW sur, Matrix43W surMatrix, double additional, double pitch, int eavesTyp)
		{
		}

		public void PlaceRoofApertures(longArrayW apertures, PolygonW poly, string comName)
		{
		}

		public void PlaceStructureHoles(longArrayW holeIDs, longArrayW delTreeIDs)
		{
		}

		public void ReConstructWallsFromOriginal(NCTreeStructW roofTree, int nodeID, bool bDelete)
		{
		}

		public static void ComputeRoofLightsInTree(ProjectData project, StringManager strMan, NCTreeStructW tree, int nodeID)
		{
		}

		public static bool DeleteEavesPoints(MDIParent mdi)
		{
			return false;
		}

		public static void GetConflatedRoofIDs(NCTreeStructW tree, longArrayW roofIDs, longArrayW ids)
		{
		}

		public static void SetRoofPartialsWithNumbers(NCTreeStructW tree)
		{
		}
}
}
