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
		/// Achsen in der Lage der Dachfläche (mSurfaceMat): die Wechsel unter und über dem Fenster
		/// (ComputeTrimmer), das Fenster und die Füllhölzer (ComputeRoofLightComponente87).
		/// </summary>
		private EqRayCollection mTrimmerAxes = new EqRayCollection();
		private EqRayCollection mFillerAxes = new EqRayCollection();
		private EqRay mWindowAxis;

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

		/// <summary>
		/// Das Dachfenster (80206) von roofLightID (es selbst oder eines seiner Bauteile) als das zu
		/// rechnende setzen: seine Dachseite (80004), seine Lage als Lage der Dachfläche und deren Werte.
		/// </summary>
		public bool SetParameterForComputeRoofLight(int roofLightID)
		{
			try
			{
				int lightID = FindRoofLight(roofLightID);
				miCreaseID = lightID < 0 ? -1 : mtree.NODE_FindParent(lightID, 80004, 80004);
				if (miCreaseID < 0)
					return false;
				mSurfaceMat = new Matrix43(mtree.NODE_GetMatrix(lightID));
				mInvSurfaceMat = Matrix43.Invert(mSurfaceMat);
				SetParameter();
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Die Werte des Dialogs aus den Attributen des Dachfensters lesen, die CreateRoofLightTree
		/// geschrieben hat; mbManuell, wenn es von Hand (unter einem Symbol 83000) gesetzt ist.
		/// </summary>
		public bool LoadParamFromModifyRoofLight(int roofLightID)
		{
			try
			{
				int lightID = FindRoofLight(roofLightID);
				if (lightID < 0 || mtree.NODE_AttribGet(SRoof.RoofLightWidth, lightID) == null)
					return false;
				Func<string, double> d = key => Beaver.Common.TreeCNC.GetAttibuteDouble(mtree, lightID, key);
				Func<string, bool> b = key => mtree.NODE_SetAsCurrent(lightID) && Beaver.Common.TreeCNC.GetAttributeBool(mtree, key);
				mParam.mdWindowWidth = d(SRoof.RoofLightWidth);
				mParam.mdWindowLengthens = d(SRoof.RoofLightHeight);
				mParam.mdDistanceToSlat = d(SRoof.RoofLightDistanceToBatten);
				mParam.mdRoofDistance = d(SRoof.RoofLightRoofDistance);
				mParam.mdDistanceToCorner = d(SRoof.RoofLightDistanceToCorner);
				mParam.mdBasicDimension = d(SRoof.RoofLightGroundMasure);
				mParam.mdPassageHeight = d(SRoof.RoofLightPassageHeight);
				mParam.mdParapetwallHeight = d(SRoof.RoofLightParapetHeight);
				mParam.meSetDistance = (eTrimmerDistance)(int)d(SRoof.RoofLightTrimmerCompDis);
				mParam.mdTrimmerHeight = d(SRoof.RoofLightTrimmerHeight);
				mParam.mdTrimmerWidth = d(SRoof.RoofLightTrimmerWidth);
				mParam.mdTrimmerAbove = d(SRoof.RoofLightTrimmerDisAbove);
				mParam.mdTrimmerDown = d(SRoof.RoofLightTrimmerDisDown);
				mParam.mdFillingWoodHeight = d(SRoof.RoofLightFillerHeight);
				mParam.mdFillingWoodWidth = d(SRoof.RoofLightFillerWidth);
				mParam.mdFillingWoodLeft = d(SRoof.RoofLightFillerDisLeft);
				mParam.mdFillingWoodRight = d(SRoof.RoofLightFillerDisRight);
				mParam.meSetRadio = (eWinFix)(int)d(SRoof.RoofLightSet);
				mParam.mbCopyRafterHeight = b(SRoof.RoofLightCopyRafterHeight);
				mParam.mbCopyRafterHeightFiller = b(SRoof.RoofLightCopyRafterHeightFiller);
				mParam.mbSetDTS = b(SRoof.RoofLightSetDTS);
				mParam.mbCreateFiller = b(SRoof.RoofLightCreateFiller);
				mParam.mbCreateTrimmer = b(SRoof.RoofLightCreateTrimmer);
				mParam.mStringToMakro = mtree.NODE_AttribGet(SRoof.RoofLightMakroPath, lightID) ?? "";
				mParam.mRoofLightTag = mtree.NODE_AttribGet(SRoof.RoofLightTag, lightID);
				mbManuell = mtree.NODE_FindParent(lightID, 83000, 83000) > -1;
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Das Dachfenster (80206) zu id: id selbst oder sein Vater, -1 wenn keines.
		/// </summary>
		private int FindRoofLight(int id)
		{
			if (mtree == null || id < 0)
				return -1;
			return mtree.NODE_GetMachineNumber(id) == 80206 ? id : mtree.NODE_FindParent(id, 80206, 80206);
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

		/// <summary>
		/// Die beiden Wechsel unter und über der Öffnung: quer zu den Sparren der Kehle, vom
		/// nächsten Sparren links bis zum nächsten rechts des Fensters. Die Abstände zum Fenster
		/// werden, wenn nicht von Hand gegeben, aus der Dicke über die ganze Dachhaut bzw. über das
		/// Sparrensystem gerechnet (unten lotrecht, oben waagrecht von der Fensterkante);
		/// mbCopyRafterHeight: Breite und Höhe der Sparren.
		/// </summary>
		public void ComputeTrimmer()
		{
			try
			{
				mTrimmerAxes.Clear();
				ComputePlaceDistance();
				if (!mParam.mbCreateTrimmer || mtree == null || miCreaseID < 0)
					return;
				double x0 = mParam.mdDistanceToCorner, x1 = x0 + mParam.mdWindowWidth;
				int left = -1, right = -1;
				double xLeft = double.MinValue, xRight = double.MaxValue;
				longArrayW rafters = mtree.BOUGH_GetTreeIDArray(miCreaseID, 10006, 10006);
				for (int i = 0; i < rafters.Count; i++)
				{
					double x = (new Matrix43(mtree.NODE_GetMatrix(rafters.ItemVal(i))) * mInvSurfaceMat).M41;
					double w = mtree.NODE_ParameterGet(rafters.ItemVal(i), "WY").dVal * 0.5;
					if (x + w <= x0 && x + w > xLeft) { xLeft = x + w; left = rafters.ItemVal(i); }
					if (x - w >= x1 && x - w < xRight) { xRight = x - w; right = rafters.ItemVal(i); }
				}
				if (left < 0 || right < 0)
					return;
				double rafterHeight = mtree.NODE_ParameterGet(left, "HZ").dVal;
				if (mParam.mbCopyRafterHeight)
				{
					mParam.mdTrimmerWidth = mtree.NODE_ParameterGet(left, "WY").dVal;
					mParam.mdTrimmerHeight = rafterHeight;
				}
				if (mParam.mbCopyRafterHeightFiller)
					mParam.mdFillingWoodHeight = rafterHeight;
				if (mParam.meSetDistance != eTrimmerDistance.Manually)
				{
					double thick = rafterHeight + (mParam.meSetDistance == eTrimmerDistance.Entirely ? mParam.mdRoofDistance : 0);
					double tan = Math.Tan(Beaver.Common.TreeCNC.GetAttibuteDouble(mtree, miCreaseID, RoofCreaseW.SPitch()) * Math.PI / 180);
					mParam.mdTrimmerDown = thick * tan;
					mParam.mdTrimmerAbove = thick / tan;
				}
				double z = (new Matrix43(mtree.NODE_GetMatrix(left)) * mInvSurfaceMat).M43;
				double yDown = mParam.mdBasicDimension - mParam.mdTrimmerDown - mParam.mdTrimmerWidth * 0.5;
				double yAbove = mParam.mdBasicDimension + mParam.mdWindowLengthens + mParam.mdTrimmerAbove + mParam.mdTrimmerWidth * 0.5;
				mTrimmerAxes.Add(new EqRay(new VecXYZ(xLeft, yDown, z), new VecXYZ(xRight, yDown, z)));
				mTrimmerAxes.Add(new EqRay(new VecXYZ(xLeft, yAbove, z), new VecXYZ(xRight, yAbove, z)));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Das Fenster (um mdRoofDistance über den Wechseln) und die Füllhölzer links und rechts der
		/// Öffnung zwischen den Wechseln, wo der Sparren weiter als mdMaxRafterDistance vom
		/// Fenster liegt.
		/// </summary>
		public void ComputeRoofLightComponente87()
		{
			try
			{
				mFillerAxes.Clear();
				double x0 = mParam.mdDistanceToCorner, x1 = x0 + mParam.mdWindowWidth;
				double y = mParam.mdBasicDimension + mParam.mdWindowLengthens * 0.5;
				double z = mParam.mdRoofDistance * 0.5;
				if (mTrimmerAxes.Count == 2)
				{
					EqRay down = mTrimmerAxes[0], above = mTrimmerAxes[1];
					z += down.Org.Z + mParam.mdTrimmerHeight * 0.5;
					double y0 = down.Org.Y + mParam.mdTrimmerWidth * 0.5, y1 = above.Org.Y - mParam.mdTrimmerWidth * 0.5;
					double fw = mParam.mdFillingWoodWidth;
					if (mParam.mbCreateFiller && x0 - down.Org.X > mParam.mdMaxRafterDistanceLeft)
						mFillerAxes.Add(new EqRay(new VecXYZ(x0 - mParam.mdFillingWoodLeft - fw * 0.5, y0, down.Org.Z), new VecXYZ(x0 - mParam.mdFillingWoodLeft - fw * 0.5, y1, down.Org.Z)));
					if (mParam.mbCreateFiller && down.NewP2.X - x1 > mParam.mdMaxRafterDistanceRight)
						mFillerAxes.Add(new EqRay(new VecXYZ(x1 + mParam.mdFillingWoodRight + fw * 0.5, y0, down.Org.Z), new VecXYZ(x1 + mParam.mdFillingWoodRight + fw * 0.5, y1, down.Org.Z)));
				}
				mWindowAxis = new EqRay(new VecXYZ(x0, y, z), new VecXYZ(x1, y, z));
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Abstand der Fensterunterkante von der Traufe entlang der Dachfläche (mdBasicDimension)
		/// aus dem festgelegten Maß: Brüstungshöhe an der Unterkante, Durchgangshöhe an der
		/// Oberkante, über der Traufhöhe mit der Dachneigung.
		/// </summary>
		public void ComputePlaceDistance()
		{
			if (mParam.meSetRadio == eWinFix.BasicDimension || mtree == null || miCreaseID < 0)
				return;
			double sin = Math.Sin(Beaver.Common.TreeCNC.GetAttibuteDouble(mtree, miCreaseID, RoofCreaseW.SPitch()) * Math.PI / 180);
			if (mParam.meSetRadio == eWinFix.ParapetwallHeight)
				mParam.mdBasicDimension = (mParam.mdParapetwallHeight - mdEavesheight) / sin;
			else
				mParam.mdBasicDimension = (mParam.mdPassageHeight - mdEavesheight) / sin - mParam.mdWindowLengthens;
		}

		/// <summary>
		/// Das Dachfenster als Vorschau für den Cursor: die Körper seines Baums.
		/// </summary>
		public BeaverDll.View3D.XModel.MObjCollection ComputeTheRoofCursor(bool b)
		{
			BeaverDll.View3D.XModel.MObjCollection objs = new BeaverDll.View3D.XModel.MObjCollection();
			int id;
			NCTreeStructW tree = CreateRoofLightTree(out id, false);
			if (tree != null && tree.SOLID_Compute(id))
			{
				int cnt = tree.SOLID_CollectionCreate(id);
				for (int i = 0; i < cnt; i++)
				{
					BeaverDll.View3D.XModel.MBaseObj obj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, i);
					if (obj != null)
						objs.Add(obj);
				}
			}
			return objs;
		}

		/// <summary>
		/// Einen Baum mit dem Dachfenster (80206) in der Lage der Dachfläche zur Kehle anlegen, darin
		/// Fenster (44000), Wechsel (10023) und Füllhölzer (10022); id: das Dachfenster.
		/// bSetAttributs: die Werte des Dialogs kommen als Attribute an das Dachfenster.
		/// </summary>
		public NCTreeStructW CreateRoofLightTree(out int id, bool bSetAttributs)
		{
			id = -1;
			try
			{
				ComputeTrimmer();
				ComputeRoofLightComponente87();
				NCTreeStructW tree = new NCTreeStructW(true);
				Matrix43 local = mSurfaceMat * Matrix43.Invert(new Matrix43(mtree.NODE_GetMatrix(miCreaseID)));
				id = tree.NODE_CreateLogicalClient(0, SRoof.RoofLight, local.ConvertW());
				if (!tree.NODE_SetAsCurrent(id))
					return null;
				tree.NODE_SetMachineNumber(80206);
				if (bSetAttributs)
				{
					tree.NODE_AttribSet(SRoof.RoofLightWidth, mParam.mdWindowWidth.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightHeight, mParam.mdWindowLengthens.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightDistanceToBatten, mParam.mdDistanceToSlat.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightRoofDistance, mParam.mdRoofDistance.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightDistanceToCorner, mParam.mdDistanceToCorner.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightGroundMasure, mParam.mdBasicDimension.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightPassageHeight, mParam.mdPassageHeight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightParapetHeight, mParam.mdParapetwallHeight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightTrimmerCompDis, ((int)mParam.meSetDistance).ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightTrimmerHeight, mParam.mdTrimmerHeight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightTrimmerWidth, mParam.mdTrimmerWidth.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightTrimmerDisAbove, mParam.mdTrimmerAbove.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightTrimmerDisDown, mParam.mdTrimmerDown.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightFillerHeight, mParam.mdFillingWoodHeight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightFillerWidth, mParam.mdFillingWoodWidth.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightFillerDisLeft, mParam.mdFillingWoodLeft.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightFillerDisRight, mParam.mdFillingWoodRight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightSet, ((int)mParam.meSetRadio).ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightCopyRafterHeight, mParam.mbCopyRafterHeight.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightCopyRafterHeightFiller, mParam.mbCopyRafterHeightFiller.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightSetDTS, mParam.mbSetDTS.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightCreateFiller, mParam.mbCreateFiller.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightCreateTrimmer, mParam.mbCreateTrimmer.ToString(), false);
					tree.NODE_AttribSet(SRoof.RoofLightMakroPath, mParam.mStringToMakro, false);
					if (mParam.mRoofLightTag != null)
						tree.NODE_AttribSet(SRoof.RoofLightTag, mParam.mRoofLightTag, false);
				}
				PlaceComponents(tree, id, true);
				return tree;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return null;
		}

		/// <summary>
		/// Die gerechneten Bauteile unter lightID in tree setzen (withWindow: auch das Fenster).
		/// </summary>
		internal void PlaceComponents(NCTreeStructW tree, int lightID, bool withWindow)
		{
			if (withWindow)
				PlaceComponent(tree, lightID, mStrMan, mMatDef, "Dachfenster", 44000, mWindowAxis, mParam.mdWindowLengthens, mParam.mdRoofDistance);
			foreach (EqRay axis in mTrimmerAxes)
				PlaceComponent(tree, lightID, mStrMan, mMatDef, "Trimmer", 10023, axis, mParam.mdTrimmerWidth, mParam.mdTrimmerHeight);
			foreach (EqRay axis in mFillerAxes)
				PlaceComponent(tree, lightID, mStrMan, mMatDef, "Fuellholz", 10022, axis, mParam.mdFillingWoodWidth, mParam.mdFillingWoodHeight);
		}

		/// <summary>
		/// Ein Balken machine auf axis unter parentID in tree, mit dem Standardmaterial von matDef.
		/// </summary>
		internal static void PlaceComponent(NCTreeStructW tree, int parentID, StringManager strMan, MaterialDefaults matDef, string nameKey, int machine, EqRay axis, double width, double height)
		{
			if (axis == null || !tree.NODE_SetAsCurrent(parentID) || !tree.NODE_SelectComponent("BEAM"))
				return;
			tree.SetPlacingTyp(true);
			int id = tree.NODE_PlaceComponent(strMan != null ? strMan.FindStringByKey(nameKey) : nameKey, axis.Org.convertW(), axis.NewP2.convertW(), 0, width, height);
			if (!tree.NODE_SetAsCurrent(id))
				return;
			tree.NODE_SetMachineNumber(machine);
			if (matDef != null)
				tree.NODE_SetMaterial(tree.StandardMaterialCreateFrom(matDef.GetMatStringByMachine(machine), "Standard"));
		}
}
}
