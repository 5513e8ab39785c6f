using System;
using MCppLink;
using MCppRoof;
using BeaverDll;
using BeaverDll.Common;
using BeaverRes;
using Beaver.Forms.Defaults;

namespace Beaver.Common.Roof
{
	/// <summary>
	/// roof light (roof window) in a roof surface
	/// </summary>
	public class RoofLight
	{
		private StringManager mStrMan;

		public RoofLight(NCTreeStructW tree, ProjectData project, StringManager strMan)
		{
			mtree = tree;
			mPrjRef = project;
			mStrMan = strMan;
			if (project != null)
				mMatDef = project.MatDefs;
		}

		public RoofLight(ReplacingWinParamDlg param)
		{
			mParam = param;
		}
	
		public ReplacingWinParamDlg mParam = new ReplacingWinParamDlg();
		public NCTreeStructW mtree;
		public ProjectData mPrjRef;
		public MaterialDefaults mMatDef;
		public int miCreaseID = -1;
		public bool mbManuell = false;
		public Matrix43 mSurfaceMat;
		public Matrix43 mInvSurfaceMat;
		public double mdBattenWidth = 0.0;
		public double mdEavesheight = 0.0;

		/// <summary>
		/// Werte der Kehle miCreaseID, mit denen der Dialog rechnet: die Traufhöhe und die
		/// Lattenbreite ihrer Lattung (80136), die der Abstand zum Dach einschliesst.
		/// </summary>
		public void SetParameter()
		{
			try
			{
				if (mtree == null || miCreaseID < 0)
					return;
				mdEavesheight = Beaver.Common.TreeCNC.GetAttibuteDouble(mtree, miCreaseID, RoofCreaseW.SEavesNiveau());
				longArrayW battens = mtree.BOUGH_GetTreeIDArray(miCreaseID, 80136, 80136);
				if (battens != null && battens.Count > 0)
					mdBattenWidth = Beaver.Common.TreeCNC.GetAttibuteDouble(mtree, battens.ItemVal(0), RoofBattensW.SBattenWidth());
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public bool SetParameterForComputeRoofLight(int roofLightID)
		{
			return false;
		}

		public bool LoadParamFromModifyRoofLight(int roofLightID)
		{
			return false;
		}

		/// <summary>
		/// Ordner der Dachfenster unter der Kehle/Dachfläche creaseID, -1 wenn keiner da ist
		/// (CmdHowCreateRoofLight.InsertRoofLight87 legt ihn mit dieser Maschinennummer an).
		/// </summary>
		public int FindRoofLightBought(int creaseID)
		{
			if (mtree == null || creaseID < 0)
				return -1;
			int machine = (int)Beaver.Commands.eLogRoof.HipField;
			longArrayW ids = mtree.NODE_GetClientIDs(creaseID, machine, machine);
			if (ids == null || ids.Count < 1)
				return -1;
			return ids.ItemVal(0);
		}

		public void ComputeTrimmer()
		{
		}

		public void ComputeRoofLightComponente87()
		{
		}

		public void ComputePlaceDistance()
		{
		}

		public BeaverDll.View3D.XModel.MObjCollection ComputeTheRoofCursor(bool b)
		{
			return new BeaverDll.View3D.XModel.MObjCollection();
		}

		public NCTreeStructW CreateRoofLightTree(out int id, bool bSetAttributs)
		{
			id = -1;
			return null;
		}
}
}
