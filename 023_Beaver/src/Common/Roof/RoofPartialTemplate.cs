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
			// das Teildach aus dem berechneten Dachstil seines Knotens (80101/80102)
			if (tree == null)
				return;
			mRoofStyle = ProjectData.CreateRoofStyleFromTree87(tree, askManuel, tree.NODE_FindParent(roofPartialID, 80101, 80102));
			if (mRoofStyle == null || !mRoofStyle.Compute())
				return;
			for (int i = 0; i < mRoofStyle.CntPartials(); i++)
				if (mRoofStyle.GetPartialRoof(i).TreeID == roofPartialID)
					thePartialRoof = mRoofStyle.GetPartialRoof(i);
		}

		private RoofStyleW mRoofStyle;
	
		public RoofPartialBaseW thePartialRoof;

		/// <summary>
		/// Die Schablonenbauteile des Teildaches (Sparren, Pfetten ... im Schnitt, mit bWithRoofLayer die
		/// Dachschichten) in einem eigenen Baum, mit Standardmaterial und Kopfprofil, die Körper berechnet.
		/// </summary>
		public NCTreeStructW CreateTreeFromPartial87(bool bWithRoofLayer)
		{
			try
			{
				if (thePartialRoof == null)
					return null;
				NCTreeStructW tree = new NCTreeStructW();
				if (!thePartialRoof.CreateTemplateComponents(tree, true, bWithRoofLayer))
					return null;
				SetStandardMaterials(tree);
				SetHeadProfilToTimber(tree, false);
				tree.SOLID_Compute(0);
				return tree;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Die Sparren jeder Kehle (80004) des Baums bekommen das Kopfprofil der Kehle (Attribut
		/// "Profil") an ihrem Traufende, wie im Projekt (Structure.PlaceHeadProfileToRafters).
		/// </summary>
		public void SetHeadProfilToTimber(NCTreeStructW tree, bool b)
		{
			if (tree == null)
				return;
			longArrayW creases = tree.BOUGH_GetTreeIDArray(0, 80004, 80004);
			for (int i = 0; creases != null && i < creases.Count; i++)
				Structure.PlaceHeadProfileToRafters(tree, creases.ItemVal(i));
		}

		/// <summary>
		/// Die Bauteile des Baums bekommen ihr Standardmaterial: das ihres Attributs "Material",
		/// sonst das der Materialvorgaben zu ihrer Maschinennummer.
		/// </summary>
		public void SetStandardMaterials(NCTreeStructW tree)
		{
			try
			{
				if (tree == null)
					return;
				MaterialDefaults matDefs = new MaterialDefaults();
				longArrayW ids = tree.BOUGH_GetTreeIDArray(0, int.MinValue, int.MaxValue);
				for (int i = 0; i < ids.Count; i++)
				{
					int id = ids.ItemVal(i);
					if (tree.NODE_IsLogical(id) || !tree.NODE_SetAsCurrent(id))
						continue;
					string matName = tree.NODE_AttribGet("Material", id);
					if (string.IsNullOrEmpty(matName))
						matName = matDefs.GetMatStringByMachine(tree.NODE_GetMachineNumber(id));
					SolidObjMaterialW mat = tree.StandardMaterialCreateFrom(matName, "Standard");
					if (mat != null && tree.NODE_SetAsCurrent(id))
						tree.NODE_SetMaterial(mat);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
}
}
