using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// partial roof (hip, verge, gable, extension) placed at an eaves line
	/// </summary>
	public class RoofPartialBase
	{
		private NCTreeStructW mTree;
		private MDIParent mParent;
		private EqRay mRay1;
		private EqRay mRay2;
		private VecXYZ mSurDir;
		private StringManager mStrMan;

		public RoofPartialBase(NCTreeStructW tree, MDIParent parent, EqRay r1, VecXYZ surDir)
		{
			mTree = tree;
			mParent = parent;
			mRay1 = r1;
			mSurDir = surDir;
		}

		public RoofPartialBase(NCTreeStructW tree, MDIParent parent, EqRay r1, EqRay r2)
		{
			mTree = tree;
			mParent = parent;
			mRay1 = r1;
			mRay2 = r2;
		}

		/// <summary>
		/// Without a main window (the dialogs called from outside) only the string manager is given.
		/// </summary>
		public RoofPartialBase(NCTreeStructW tree, StringManager strMan, EqRay r1, EqRay r2)
			: this(tree, (MDIParent)null, r1, r2)
		{
			mStrMan = strMan;
		}

		public RoofPartialBase(NCTreeStructW tree, StringManager strMan, EqRay r1, VecXYZ surDir)
			: this(tree, (MDIParent)null, r1, surDir)
		{
			mStrMan = strMan;
		}
	
		/// <summary>
		/// true, when both rays have the same or the opposite direction
		/// </summary>
		public static bool EqRayParallel(EqRay r1, EqRay r2)
		{
			VecXYZ d1 = VecXYZ.Normalize(r1.Dir);
			VecXYZ d2 = VecXYZ.Normalize(r2.Dir);
			return VecXYZ.Cross(d1, d2).Length() < 1e-6;
		}

		/// <summary>
		/// Teildach mit dem Standardprofil der Projektvorgaben zu typ, berechnet.
		/// </summary>
		public bool SetPartialRoof(ePartialTyp typ)
		{
			return SetPartialRoof(typ, DefaultStyle(typ), true);
		}

		/// <summary>
		/// With the roof style the partial is built from; bCompute asks for the roof to be computed.
		/// </summary>
		public bool SetPartialRoof(ePartialTyp typ, RoofStyleW style, bool bCompute)
		{
			return CreatePartial(typ, style, bCompute, null, null, 0, 0);
		}

		public bool SetPartialRoofOneSection(ePartialTyp typ)
		{
			return SetPartialRoofOneSection(typ, DefaultStyle(typ), true);
		}

		public bool SetPartialRoofOneSection(ePartialTyp typ, RoofStyleW style, bool bCompute)
		{
			return CreatePartial(typ, style, bCompute, null, null, 0, 0);
		}

		/// <summary>
		/// Ortgang: der gepickte Punkt p1 gibt die Seite der Dachfläche, sId1 den Knoten des Ortgangs.
		/// </summary>
		public bool SetPartialRoofOneSectionWithFace(ePartialTyp typ, VecXYZ p1, int sId1)
		{
			mSurDir = p1;
			return CreatePartial(typ, DefaultStyle(typ), true, null, null, sId1, 0);
		}

		/// <summary>
		/// Walm in der Ebene der gepickten Dachfläche sId1: die Fläche steigt von der Traufe in der Ebene p1 an.
		/// </summary>
		public bool SetPartialRoofOneSectionWithFace(ePartialTyp typ, EqPlane p1, int sId1)
		{
			VecXYZ n = p1.N.Z < 0 ? p1.N * -1 : p1.N;
			mSurDir = mRay1.Org - new VecXYZ(n.X, n.Y, 0);
			return CreatePartial(typ, DefaultStyle(typ), true, p1, null, sId1, 0);
		}

		public bool SetPartialRoofWithFace(ePartialTyp typ, EqPlane p1, EqPlane p2, int sId1, int sId2)
		{
			return CreatePartial(typ, DefaultStyle(typ), true, p1, p2, sId1, sId2);
		}

		/// <summary>
		/// Standardprofil des Teildaches (Projektvorgaben, aus RoofPartials.ini)
		/// </summary>
		private RoofStyleW DefaultStyle(ePartialTyp typ)
		{
			DefaultValues def = mParent.mProject.defaultValues;
			switch (typ)
			{
				case ePartialTyp.EX: return def.mRoofPartialEx;
				case ePartialTyp.HIP: return def.mRoofPartialHip;
				case ePartialTyp.VERGE: return def.mRoofPartialVerge;
			}
			return def.mRoofPartialMain;
		}

		/// <summary>
		/// Das Teildach typ kommt in den ersten Dachstil (80101/80102) des Baums: der Dachstil wird aus
		/// dem Baum gelesen, das Teildach an den Traufen (die Dachfläche links davon) angelegt, seine
		/// Dachseiten bekommen die Kehlen des Teildaches aus style (mit Flächen: deren Neigung und Knoten),
		/// und der Dachstil wird - mit bCompute berechnet - im Baum ersetzt.
		/// </summary>
		private bool CreatePartial(ePartialTyp typ, RoofStyleW style, bool bCompute, EqPlane p1, EqPlane p2, int sId1, int sId2)
		{
			try
			{
				longArrayW ids = mTree.BOUGH_GetTreeIDArray(0, 80101, 80102);
				if (ids == null || ids.Count < 1)
					return false;
				int roofStyleID = ids.ItemVal(0);
				RoofStyleW roofStyle = ProjectData.CreateRoofStyleFromTree87(mTree, roofStyleID);
				if (roofStyle == null)
					return false;
				// Haupt- und Anbaudach: zwei Traufen, je die andere links davon; Walm und Ortgang: eine Traufe
				EqRay left = ToLeft(mRay1, mRay2 != null ? mRay2.Org : mSurDir);
				EqRay right = mRay2 != null ? ToLeft(mRay2, mRay1.Org) : null;
				RoofPartialBaseW partial = roofStyle.NewPartialRoofStyle((int)typ, EqRay.Convert(left), right != null ? EqRay.Convert(right) : null);
				if (partial == null)
					return false;
				RoofPartialBaseW src = style != null && style.CntPartials() > 0 ? style.GetPartialRoof(0) : null;
				SetSection(partial.GetRoofSectionLeft(), src != null ? src.GetRoofSectionLeft() : null, p1, sId1);
				if (right != null)
					SetSection(partial.GetRoofSectionRight(), src != null ? src.GetRoofSectionRight() : null, p2, sId2);

				bool isFree = mTree.NODE_GetMachineNumber(roofStyleID) == 80102;
				TreeRoof treeRoof = mParent != null && mTree == mParent.NcTree
					? new TreeRoof(mParent, "")
					: new TreeRoof(false, mTree, mParent != null ? mParent.StrMan : mStrMan);
				if (bCompute)
					return treeRoof.ComputeAndReplace(roofStyle, roofStyleID, isFree);
				// ohne Berechnung nur der Baum des Dachstils (wie TreeRoof ohne Hauptfenster)
				return treeRoof.ReplaceRoof(ProjectData.CreateFromRoofAss87(roofStyle, isFree, roofStyleID, true,
					mParent != null ? mParent.StrMan : mStrMan, null), roofStyleID);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// die Traufe so, dass der Punkt p links von ihr liegt
		/// </summary>
		private static EqRay ToLeft(EqRay ray, VecXYZ p)
		{
			if (p == null || VecXYZ.Cross(ray.Dir, p - ray.Org).Z >= 0)
				return ray;
			return new EqRay(true, ray.NewP2, ray.Org);
		}

		/// <summary>
		/// Die Dachseite bekommt die Kehlen von src (wie CreateRoofExDlg.CopySectionCrease), mit der
		/// Fläche plane deren Neigung an der Traufe, und den Knoten sId.
		/// </summary>
		private static void SetSection(RoofSectionW dest, RoofSectionW src, EqPlane plane, int sId)
		{
			if (dest == null)
				return;
			if (src != null)
			{
				for (int i = 0; i < src.CntCreases(); i++)
					dest.NewCrease();
				dest.CopyCrease(src, true);
			}
			if (plane != null && dest.CntCreases() > 0)
				dest.GetCrease(0).Pitch = EqPlane.Pitch(plane.N) * 180.0 / Math.PI;
			if (sId > 0)
				dest.lNcTreeNodeID = sId;
		}

		/// <summary>
		/// Schalter des Roof-Ass-Dialogs: Übernehmen, als Standard speichern, Übertragen, Wandinfo, Profil laden
		/// </summary>
		public static void SetRoofAssButton(RoofStyleW roofStyle, bool b1, bool b2, bool b3, bool b4, bool b5 = true)
		{
			if (roofStyle == null)
				return;
			roofStyle.ButtonTakeOver = b1;
			roofStyle.ButtonSaveStandard = b2;
			roofStyle.ButtonTransfer = b3;
			roofStyle.ButtonWallInfo = b4;
			roofStyle.ButtonLoadProfile = b5;
		}

		public static void SetRoofAssButton(RoofStyleW roofStyle, bool b1, bool b2, bool b3, bool b4, bool b5, bool b6)
		{
			SetRoofAssButton(roofStyle, b1, b2, b3, b4, b5);
		}

		/// <summary>
		/// Titel des Roof-Ass-Dialogs für das Teildach nodeID: der Name des Knotens (z.B. "Hauptdach 1"),
		/// ohne Namen die Art des Teildaches
		/// </summary>
		public static string SetRoofAssProfilName(StringManager strMan, NCTreeStructW tree, int nodeID)
		{
			if (tree == null)
				return "";
			string name = tree.NODE_GetName(nodeID);
			if (!string.IsNullOrEmpty(name) || strMan == null)
				return name ?? "";
			// machine numbers of the partial roofs as FromRoofAss sets them
			switch (tree.NODE_GetMachineNumber(nodeID))
			{
				case 80111: return strMan.FindStringByKey("Hauptdach");
				case 80114: return strMan.FindStringByKey("Ortgang");
				case 80112: return strMan.FindStringByKey("Walm");
				case 80113: return strMan.FindStringByKey("Anbau");
			}
			return "";
		}

		/// <summary>
		/// Standardpfad für den Roof-Ass; die Teildächer liegen darunter in RoofAss\RoofPartials.ini
		/// </summary>
		public static string SetStandardPathForPartialRoof()
		{
			return Globals.mStandardPath.TrimEnd('\\');
		}
}
}
