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
	
		/// <summary>
		/// A tree with the dormer timbers (80210) for the dormer node (80201) of mDormerID: posts
		/// (10121) at the front corners (mdPostSideAddition outside them) and one in the middle, the
		/// sill (10123) mdSillOffset under the posts, the parapet rail (10130) at the parapet height
		/// and the lintel (10125) at the opening height, as the values switch them on. The front lies
		/// in the dormer system (mSysMat) along x from the length measure (by the position point)
		/// over the dormer width, at y = ground measure; the posts stand on the zero level
		/// (+mdPostZeroLevelAdd) or, set on parapet, rafter or support plank, on the parapet height.
		/// </summary>
		public NCTreeStructW CreateDormerTimbersTree()
		{
			try
			{
				DormersBaseParam p = mParam;
				// 0 = links, 1 = Mitte, 2 = rechts
				double x0 = p.mdLenghtMeasure;
				if (p.miPositionPoint == 1)
					x0 -= p.mdWidth * 0.5;
				else if (p.miPositionPoint > 1)
					x0 -= p.mdWidth;
				double x1 = x0 + p.mdWidth, y = p.mdGroundMeasure;
				double xL = x0 - p.mdPostSideAddition, xR = x1 + p.mdPostSideAddition, half = 0.5 * p.mdPostWidth;
				double zBot = p.miRadioPostUnderside >= 1 && p.miRadioPostUnderside <= 3 ? p.mdParapetHeight : p.mdPostZeroLevelAdd;

				NCTreeStructW tree = new NCTreeStructW(true);
				Matrix43 local = mSysMat * Matrix43.Invert(new Matrix43(mTree.NODE_GetMatrix(TreeCNC.FindParent(mTree, mDormerID, 80201))));
				int id = tree.NODE_CreateLogicalClient(0, SRoof.DormerTimbers, local.ConvertW());
				if (!tree.NODE_SetAsCurrent(id))
					return null;
				tree.NODE_SetMachineNumber(80210);
				if (p.mbPostCreate)
				{
					PlaceTimber(tree, id, "Stiel", 10121, xL, zBot, xL, p.mdOpeningHeight, y, p.mdPostWidth, p.mdPostHeight);
					PlaceTimber(tree, id, "Stiel", 10121, xR, zBot, xR, p.mdOpeningHeight, y, p.mdPostWidth, p.mdPostHeight);
					if (p.mbPostCenterCreate)
						PlaceTimber(tree, id, "Stiel", 10121, 0.5 * (x0 + x1), zBot, 0.5 * (x0 + x1), p.mdOpeningHeight, y, p.mdPostWidth, p.mdPostHeight);
				}
				if (p.mbSillCreate)
				{
					double a = p.mbSillBetween ? half : -half;
					PlaceTimber(tree, id, "Schwelle", 10123, xL + a, zBot - p.mdSillOffset, xR - a, zBot - p.mdSillOffset, y, p.mdSillWidth, p.mdSillHeight);
				}
				if (p.mbParapedCreate)
				{
					if (p.miRadioParapedPosition == 0)
						PlaceTimber(tree, id, "Parapet", 10130, x0 - p.mdParapedSideAddition, p.mdParapetHeight, x1 + p.mdParapedSideAddition, p.mdParapetHeight, y, p.mdParapedWidth, p.mdParapedThickness);
					else
						PlaceTimber(tree, id, "Parapet", 10130, xL + half, p.mdParapetHeight, xR - half, p.mdParapetHeight, y, p.mdParapedWidth, p.mdParapedThickness);
				}
				if (p.mbLintelCreate)
					PlaceTimber(tree, id, "Lintel", 10125, x0 - p.mdLintelSideAddition, p.mdOpeningHeight, x1 + p.mdLintelSideAddition, p.mdOpeningHeight, y, p.mdLintelWidth, p.mdLintelHeight);
				return tree;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
				return null;
			}
		}

		/// <summary>
		/// A timber under parentID from (xa, y, za) to (xb, y, zb) in the frame of the parent.
		/// </summary>
		private void PlaceTimber(NCTreeStructW tree, int parentID, string nameKey, int machine, double xa, double za, double xb, double zb, double y, double width, double height)
		{
			RoofLight.PlaceComponent(tree, parentID, mStrMan, mMatDefs, nameKey, machine, new EqRay(new VecXYZ(xa, y, za), new VecXYZ(xb, y, zb)), width, height);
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
