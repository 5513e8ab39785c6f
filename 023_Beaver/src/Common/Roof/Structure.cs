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
	/// roof structure: computes the roof surfaces and timbers of a roof node
	/// </summary>
	public class Structure
	{
		private NCTreeStructW mTree;
		private ProjectData mProject;
		private StringManager mStrMan;

		public Structure(ProjectData project)
			: this(project != null ? project.NcTree : null, project, project != null ? project.StrMan : null)
		{
		}

		public Structure(NCTreeStructW tree, ProjectData project)
			: this(tree, project, project != null ? project.StrMan : null)
		{
		}

		public Structure(NCTreeStructW tree, ProjectData project, StringManager strMan)
		{
			mTree = tree;
			mProject = project;
			mStrMan = strMan;
		}
	
		/// <summary>
		/// Dach nach einer Änderung neu berechnen: die Dachstühle (80101/80102) über bzw. unter roofID
		/// (-1: die des aktuellen Bauabschnitts) mit Compute87, wie ProjectData.RoofStructureCompute,
		/// und im Modell neu anzeigen. Hat ein Dachstuhl manuelle Hölzer, bleiben seine Sparren.
		/// </summary>
		public bool ComputeRoof(int roofID, bool isInitProgress, bool displayZincPlate, bool displayClips, bool displayTridendub,
			bool displayStructureHoles)
		{
			try
			{
				if (mTree == null)
					return false;
				if (roofID < 0)
					roofID = mProject != null ? mProject.CurrentBuildSectionID : 0;
				longArrayW styles = new longArrayW();
				styles.Add(80101);
				styles.Add(80102);
				int styleID = mTree.NODE_FindParent(roofID, styles);
				longArrayW ids = styleID >= 0 ? mTree.BOUGH_GetTreeIDArray(styleID, 80101, 80102) : mTree.BOUGH_GetTreeIDArray(roofID, styles);
				bool withView = mProject != null && mProject.MDI != null && mTree == mProject.NcTree;
				for (int i = 0; i < ids.Count; i++)
				{
					int iD = ids.ItemVal(i);
					if (withView)
						mProject.MDI.view.DeleteBoughObjects(iD);
					Compute87(iD, !TreeCNC_Roof.IsRoofStyleManuell(mTree, iD));
					if (withView)
						mProject.MDI.view.CreateBoughObjects87(iD);
				}
				if (withView)
					mProject.MDI.view.RefreshSolidModel(false);
				return ids.Count > 0;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		/// <summary>
		/// Dachtragwerk des Dachstuhls roofID berechnen: jede Kehle mit Sparren (Attribut "WithRafter")
		/// bekommt über ihre Dachflächen Sparren im Querschnitt der Kehle, zwischen den Ortgängen
		/// gleichmäßig verteilt, nie weiter als der größte Sparrenabstand des Dachstuhls, an den
		/// Öffnungen unterbrochen, gesetzt wie mit dem Sparrenbefehl (CmdHowRafterBase.PlaceBeams).
		/// bClearEqu: die Sparren der Kehle werden ersetzt; sonst behält eine Kehle ihre Sparren.
		/// </summary>
		public bool Compute87(int roofID, bool bClearEqu = true)
		{
			try
			{
				if (mTree == null || !mTree.NODE_SetAsCurrent(roofID))
					return false;
				double maxDis = TreeCNC.GetAttibuteDouble(mTree, RoofStyleW.SMaxRafterDistance());
				longArrayW creaseIDs = mTree.BOUGH_GetTreeIDArray(roofID, 80004, 80004);
				for (int c = 0; c < creaseIDs.Count; c++)
				{
					int creaseID = creaseIDs.ItemVal(c);
					VecXY size = RoofStyleFromTree.Template_ReadRafterSize(creaseID, mTree, false);
					if (size == null || maxDis <= 0 || !TreeCNC.GetAttributeBool(mTree, RoofCreaseW.SWithRafter()))
						continue;
					longArrayW oldRafters = mTree.BOUGH_GetTreeIDArray(creaseID, 10006, 10007);
					if (oldRafters.Count > 0 && !bClearEqu)
						continue;
					for (int i = 0; i < oldRafters.Count; i++)
						mTree.BOUGH_Delete(oldRafters.ItemVal(i));

					FieldSeperateParam param = new FieldSeperateParam();
					param.mBeamWidth = size.X;
					param.mBeamHeight = size.Y;
					param.mAxisCol = new EqRayCollection();
					RoofSurfaceCollection surfaces = RoofStyleFromTree.GetSurfacesFromCrease(mTree, creaseID, false);
					foreach (RoofSurface sur in surfaces)
					{
						// Achsen in der Flächenebene: quer zur Traufe (Y), von Ortgang zu Ortgang (X) verteilt
						double min = sur.Get_Xmin() + 0.5 * size.X;
						double max = sur.Get_Xmax() - 0.5 * size.X;
						int cnt = (int)((max - min) / maxDis) + 1;
						EqRayArrayW lines = new EqRayArrayW();
						for (int i = 0; i <= cnt; i++)
							lines.Add(new EqRayW(min + i * (max - min) / cnt, sur.Get_Ymin(), 0, sur.Get_Ymax() - sur.Get_Ymin()));
						foreach (EqRay axis in sur.ClipAxes(lines))
							param.mAxisCol.Add(axis);
					}
					if (param.mAxisCol.Count == 0)
						continue;
					int machine = -1;
					string matName = "";
					Beaver.Commands.Roofs.Rafter.CmdHowRafterBase.PlaceBeams(mProject != null ? mProject.MDI : null, mTree, eRefplaneTyp.roof,
						surfaces[0].TreeID, surfaces[0], param, ref machine, "Sparren", mStrMan, false, ref matName);
				}
				return true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			return false;
		}

		public void ComputeRaftersInDormerHoles(int roofID, RoofSurfaceCollection surfaces)
		{
		}

		/// <summary>
		/// Traufschalung an den Sparren der Kehle surfaceID (Attribut "TS": "anlegen;Länge;Dicke"),
		/// wie in der Vorschau des Dachteils (RoofSection3DView): vom Sparrenanfang bis zur Länge der
		/// Schalung hinter der Traufe.
		/// </summary>
		public static void PlaceEavesCladdingToRafters(NCTreeStructW tree, int surfaceID)
		{
			try
			{
				if (tree == null || !tree.NODE_SetAsCurrent(surfaceID))
					return;
				string clad = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SEavesCladdingString());
				if (string.IsNullOrEmpty(clad))
					return;
				string[] vals = clad.Split(new char[] { ';' });
				if (vals[0] != "1")
					return;
				double cladLength = double.Parse(vals[1]);
				double cladThick = double.Parse(vals[2]);
				double pitch = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SPitch()) * (Math.PI / 180.0);
				double refDistance = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SReferenceDistance());
				double eavesNiveau = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesNiveau());
				double overhang = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout());
				VecXYZ fOrigin = new Matrix43(tree.NODE_GetMatrix(tree.NODE_GetParentID(surfaceID, 1))).NewOrigin;

				longArrayW rafters = tree.BOUGH_GetTreeIDArray(surfaceID, 10006, 10006);
				for (int i = 0; i < rafters.Count; i++)
				{
					EqRay er = new FormularCut(tree, rafters.ItemVal(i)).GetAxis();
					VecXYZ aVec = new VecXYZ(er.Dir.X, er.Dir.Y, 0);
					aVec.Normalize();
					VecXYZ tOrigin = fOrigin + aVec * refDistance;
					tOrigin.Z += eavesNiveau + Math.Sin(pitch) * cladLength;
					tOrigin = tOrigin - aVec * (overhang - Math.Cos(pitch) * cladLength);
					TreeCNC.PlaceEavesCladdingToRafter(tree, rafters.ItemVal(i), cladLength, cladThick, tOrigin);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Kopfprofil der Kehle surfaceID (Attribut "Profil") am Traufende (Anfang) jedes Sparrens.
		/// </summary>
		public static void PlaceHeadProfileToRafters(NCTreeStructW tree, int surfaceID)
		{
			try
			{
				if (tree == null || !tree.NODE_SetAsCurrent(surfaceID))
					return;
				string profileString = TreeCNC.GetAttibuteString(tree, RoofCreaseW.SProfilString());
				if (string.IsNullOrEmpty(profileString))
					return;
				PlaceHeadProfile(tree, tree.BOUGH_GetTreeIDArray(surfaceID, 10006, 10006), profileString);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Setzt den Profilstring des Kopfprofils (Aufbau wie PurlinHeadProfileDlg.GetValueString,
		/// gelesen wie FromRoofAss.PlaceProfileToPurlins) an den Anfang jedes Bauteils timberIDs.
		/// </summary>
		internal static void PlaceHeadProfile(NCTreeStructW tree, longArrayW timberIDs, string profileString)
		{
			string[] ps = profileString.Split(new char[] { ';' });
			int typ = int.Parse(ps[0]);
			if (typ < 0 || typ > 6)
				return;
			// Werte je Typ: einfach 2, konkav/konvex 4, kombiniert und Korbbogen 8, Rundbogen 3;
			// danach die Schnittzugabe. konkav belegt die Plätze 5 bis 8.
			int cnt = typ == 0 ? 2 : typ == 6 ? 3 : typ < 3 ? 4 : 8;
			int first = typ == 1 ? 4 : 0;
			double[] d = new double[8];
			bool b1 = false, b2 = false;
			for (int i = 1; i <= cnt; i++)
			{
				if (typ == 5 && i == 7)
					b1 = bool.Parse(ps[i]);
				else if (typ == 5 && i == 8)
					b2 = bool.Parse(ps[i]);
				else
					d[first + i - 1] = double.Parse(ps[i]);
			}
			double offset = ps.Length > cnt + 1 ? double.Parse(ps[cnt + 1]) : 0;
			Beaver.Forms.eHeadProfileTyp[] typs = { Beaver.Forms.eHeadProfileTyp.simple, Beaver.Forms.eHeadProfileTyp.konkav,
				Beaver.Forms.eHeadProfileTyp.konvex, Beaver.Forms.eHeadProfileTyp.konvex_konkav, Beaver.Forms.eHeadProfileTyp.konkav_konvex,
				Beaver.Forms.eHeadProfileTyp.cambered, Beaver.Forms.eHeadProfileTyp.roundArch };

			TreeCNC tcnc = new TreeCNC(tree);
			for (int i = 0; i < timberIDs.Count; i++)
			{
				FormularCut formCut = new FormularCut(tree, timberIDs.ItemVal(i), ePageTypes.host);
				EqRay axis = formCut.GetAxis(0, -0.5 * formCut.sizeZ);
				tcnc.PlaceHeadProfile(timberIDs.ItemVal(i), 2, axis.Org, typs[typ], d[0], d[1], d[2], d[3], d[4], d[5], d[6], d[7], b1, b2, false, offset);
			}
		}

		/// <summary>
		/// Hobeln der Sparren der Kehle surfaceID nach dem Hobelstring des Dachteils
		/// ("hobeln;Fläche;Fläche ohne Hobeln;Zugabe;Material", RoofSection3DView): der Dachüberstand
		/// und die Zugabe, an der Traufe (Anfang) des Sparrens.
		/// </summary>
		public static void PlacePlanningToRafters(NCTreeStructW tree, int surfaceID, StringManager strMan)
		{
			try
			{
				if (tree == null || !tree.NODE_SetAsCurrent(tree.NODE_FindParent(surfaceID, 80110, 80119)))
					return;
				string planningString = TreeCNC.GetAttibuteString(tree, RoofPurlinW.SPlanningString());
				if (string.IsNullOrEmpty(planningString))
					return;
				string[] ps = planningString.Split(new char[] { ';' });
				if (ps[0] != "1")
					return;
				tree.NODE_SetAsCurrent(surfaceID);
				double pitch = TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SPitch());
				double length = (TreeCNC.GetAttibuteDouble(tree, RoofCreaseW.SEavesAbout()) + double.Parse(ps[3]))
					/ Math.Cos(pitch * (Math.PI / 180.0));
				// Hobeltiefe des Projekts (Parameter des Baums), sonst wie ohne Projekt in FromRoofAss
				double depth = tree.NODE_ParameterGet(0, "PlaningDepth").dVal;
				if (depth <= 0)
					depth = 0.001;
				if (strMan == null)
					strMan = new StringManager();

				TreeCNC tcnc = new TreeCNC(tree);
				longArrayW rafters = tree.BOUGH_GetTreeIDArray(surfaceID, 10006, 10006);
				for (int i = 0; i < rafters.Count; i++)
				{
					int rafterID = rafters.ItemVal(i);
					tcnc.DeletePlaningMachiningUnit(rafterID, 1400, 1, false);
					tcnc.DeletePlaningFace(rafterID, 83010, 1, false);
					int planingID = tcnc.PlacePlaning(new FormularCut(tree, rafterID), 1, length, depth, false, true, false, true, true, null);
					if (planingID > 0 && ps[1] == "1")
						tcnc.CreatePlaningFaces(tree, planingID, rafterID, 1, ps[2] == "1", false, ps[4], strMan.FindStringByKey("PlaningFace"), depth);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		public static void PlaceRafterOverhangInsideCut(NCTreeStructW tree, int surfaceID)
		{
		}
}
}
