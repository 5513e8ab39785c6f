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
	/// builds the roof style of a roof node from the project tree
	/// </summary>
	public class RoofStyleFromTree
	{
		private NCTreeStructW mTree;
		private int mRoofStyleID = -1;
		private bool mAskSurfaceManuell;

		public RoofStyleFromTree(NCTreeStructW tree)
			: this(tree, -1)
		{
		}

		public RoofStyleFromTree(NCTreeStructW tree, int roofStyleID)
		{
			mTree = tree;
			mRoofStyleID = roofStyleID;
		}

		public RoofStyleFromTree(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID)
			: this(tree, roofStyleID)
		{
			mAskSurfaceManuell = bAskSurfaceManuell;
		}
	
		private NcTreeCollection mDormertimbersNodes;

		public RoofStyleFromTree(NCTreeStructW tree, bool bAskSurfaceManuell, int roofStyleID, NcTreeCollection dormertimbersNodes)
			: this(tree, bAskSurfaceManuell, roofStyleID)
		{
			mDormertimbersNodes = dormertimbersNodes;
		}

		public RoofStyleW CreateRoofStyleFromTree()
		{
			return null;
		}

		public RoofStyleArrayW CreateRoofStyleArrayFromTree()
		{
			return null;
		}

		public PolygonW GetPolygonFromWalls(int wallID, NCTreeStructW tree, bool bOutside)
		{
			return null;
		}

		public PolygonArrayW GetPolygonFromRays(List<EqRay> rays)
		{
			return null;
		}

		public List<EqRay> GetRayListFromReferenceLines(int layerID, NCTreeStructW tree)
		{
			return new List<EqRay>();
		}

		public static RoofSurfaceCollection GetGlobalSurfaces87(NCTreeStructW tree, int roofID, bool bWithHoles, bool bSightRoof = false,
			bool bFirst = false, RoofSurfaceCollection surfaces = null)
		{
			return surfaces != null ? surfaces : new RoofSurfaceCollection();
		}

		public static RoofSurfaceCollection GetSurfacesFromCrease(NCTreeStructW tree, int creaseID, bool sightRoof)
		{
			return new RoofSurfaceCollection();
		}

		public static bool IsRoofStyleManuelle(NCTreeStructW tree, int roofStyleID)
		{
			return false;
		}

		public static bool IsRoofSurfaceUnderRoofStyleManuelle(NCTreeStructW tree, int roofStyleID, StringManager strMan)
		{
			return true;
		}

		public static bool SetMessageManuell(StringManager strMan, EventHandler highlightManualTimbers)
		{
			return true;
		}

		public static BeamElementArrayW ReadRaftersFromSurface(int surfaceID, NCTreeStructW tree, bool sightRoof)
		{
			return null;
		}

		public static VecXY Template_ReadRafterSize(int nodeID, NCTreeStructW tree, bool sightRoof)
		{
			return null;
		}
}
}
