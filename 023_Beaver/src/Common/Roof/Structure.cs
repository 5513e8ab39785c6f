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
	
		public bool ComputeRoof(int roofID, bool isInitProgress, bool displayZincPlate, bool displayClips, bool displayTridendub,
			bool displayStructureHoles)
		{
			return false;
		}

		public bool Compute87(int roofID, bool bClearEqu = true)
		{
			return false;
		}

		public void ComputeRaftersInDormerHoles(int roofID, RoofSurfaceCollection surfaces)
		{
		}

		public static void PlaceEavesCladdingToRafters(NCTreeStructW tree, int surfaceID)
		{
		}

		public static void PlaceHeadProfileToRafters(NCTreeStructW tree, int surfaceID)
		{
		}

		public static void PlacePlanningToRafters(NCTreeStructW tree, int surfaceID, StringManager strMan)
		{
		}

		public static void PlaceRafterOverhangInsideCut(NCTreeStructW tree, int surfaceID)
		{
		}
}
}
