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

		public bool SetPartialRoof(ePartialTyp typ)
		{
			return false;
		}

		/// <summary>
		/// With the roof style the partial is built from; bCompute asks for the roof to be computed.
		/// </summary>
		public bool SetPartialRoof(ePartialTyp typ, RoofStyleW style, bool bCompute)
		{
			return SetPartialRoof(typ);
		}

		public bool SetPartialRoofOneSection(ePartialTyp typ)
		{
			return false;
		}

		public bool SetPartialRoofOneSection(ePartialTyp typ, RoofStyleW style, bool bCompute)
		{
			return SetPartialRoofOneSection(typ);
		}

		public bool SetPartialRoofOneSectionWithFace(ePartialTyp typ, VecXYZ p1, int sId1)
		{
			return false;
		}

		public bool SetPartialRoofOneSectionWithFace(ePartialTyp typ, EqPlane p1, int sId1)
		{
			return false;
		}

		public bool SetPartialRoofWithFace(ePartialTyp typ, EqPlane p1, EqPlane p2, int sId1, int sId2)
		{
			return false;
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
