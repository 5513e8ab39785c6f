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
