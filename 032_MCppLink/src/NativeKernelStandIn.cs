// Stand-in for the native geometry kernel (hidden lines, tessellation, surface solids, polygon
// union, NC export, collision and the NC master tree). The kernel is not part of this source; these entry points
// only let the wrappers run: constructors give an empty, zeroed object, counts are 0, queries
// answer false and destructors have nothing to free.

internal partial class Module1
{
	internal unsafe static void* ZeroBlock(void* b, int size)
	{
		for (int i = 0; i < size; i++)
		{
			((byte*)b)[i] = 0;
		}
		return b;
	}

	internal unsafe static CAnalysisExport* CAnalysisExport_ctor(CAnalysisExport* b)
	{
		return (CAnalysisExport*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void uw(CAnalysisExport* b)
	{
	}

	internal unsafe static CMachineExport* CMachineExport_ctor(CMachineExport* b)
	{
		return (CMachineExport*)Module1.ZeroBlock(b, 72);
	}

	internal unsafe static void vp(CMachineExport* b)
	{
	}

	internal unsafe static CNcCollisionCollection* CNcCollisionCollection_ctor(CNcCollisionCollection* b)
	{
		return (CNcCollisionCollection*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static int CNcCollisionCollection_GetCount(CNcCollisionCollection* b)
	{
		return 0;
	}

	internal unsafe static void vh(CNcCollisionCollection* b)
	{
	}

	internal unsafe static CNcMasterToTree* CNcMasterToTree_ctor(CNcMasterToTree* b)
	{
		return (CNcMasterToTree*)Module1.ZeroBlock(b, 16);
	}

	internal unsafe static void CNcMasterToTree_dtor(CNcMasterToTree* b)
	{
	}

	internal unsafe static CNCTreeFilter* ConstructTreeFilter(CNCTreeFilter* b)
	{
		return (CNCTreeFilter*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void vt(CNCTreeFilter* b)
	{
	}

	internal unsafe static void afu(CNCTreeStruct* b)
	{
	}

	internal unsafe static CNetHidden* up(CNetHidden* b, int viewDir)
	{
		Module1.ZeroBlock(b, 32);
		*(int*)b = viewDir;
		return b;
	}

	internal unsafe static void uo(CNetHidden* b)
	{
	}

	internal unsafe static CGluTessAreaObj* ahq(CGluTessAreaObj* b)
	{
		return (CGluTessAreaObj*)Module1.ZeroBlock(b, 144);
	}

	internal unsafe static void CGluTessAreaObj_dtor(CGluTessAreaObj* b)
	{
	}

	internal unsafe static int ahl(CGluTessAreaObj* b)
	{
		return 0;
	}

	internal unsafe static bool ahb(CGluTessAreaObj* b)
	{
		return false;
	}

	internal unsafe static void ahk(CGluTessAreaObj* b)
	{
	}

	internal unsafe static int ahd(CGluTessAreaObj* b)
	{
		return 0;
	}

	internal unsafe static int CGluTessAreaObj_GetCntTriangles(CGluTessAreaObj* b)
	{
		return 0;
	}

	internal unsafe static bool CGluTessAreaObj_GetPoint(CGluTessAreaObj* b, int item, double* x, double* y, double* z)
	{
		return false;
	}

	internal unsafe static bool CGluTessAreaObj_GetTriangle(CGluTessAreaObj* b, int item, int* t1, int* t2, int* t3)
	{
		return false;
	}

	internal unsafe static int CGluTessAreaObj_GetNcTreeID(CGluTessAreaObj* b)
	{
		return -1;
	}

	// The boolean union of polygons: an empty result, which the callers take as "no union".
	internal static MCppLink.PolygonArrayW PolygonBoolUnion(MCppLink.PolygonArrayW polys, double tol)
	{
		return new MCppLink.PolygonArrayW();
	}

	// The boolean intersection of polygons: an empty result, which the callers take as "no intersection".
	internal static MCppLink.PolygonArrayW PolygonBoolIntersection(MCppLink.PolygonW a, MCppLink.PolygonW b, double tol)
	{
		return new MCppLink.PolygonArrayW();
	}

	// The boolean difference of polygons: an empty result, which the callers take as "no difference".
	internal static MCppLink.PolygonArrayW PolygonBoolDifference(MCppLink.PolygonW poly, MCppLink.PolygonArrayW cut, bool bHoles, double tol)
	{
		return new MCppLink.PolygonArrayW();
	}

	internal unsafe static CPoly* us(CPoly* b)
	{
		return (CPoly*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void ur(CPoly* b)
	{
	}

	internal unsafe static void ags(CPoly* target, CPoly* source)
	{
	}

	internal unsafe static int agr(CPoly* b)
	{
		return 0;
	}

	internal unsafe static bool agq(CPoly* b, int item, void* point)
	{
		return false;
	}

	internal unsafe static CSurfaceSolid* agz(CSurfaceSolid* b)
	{
		return (CSurfaceSolid*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void agy(CSurfaceSolid* b)
	{
	}

	internal unsafe static void agx(CSurfaceSolid* target, CSurfaceSolid* source)
	{
	}

	internal unsafe static int agw(CSurfaceSolid* b)
	{
		return 0;
	}

	internal unsafe static int agv(CSurfaceSolid* b, int itemSurface)
	{
		return 0;
	}

	internal unsafe static bool agu(CSurfaceSolid* b, int itemSurface, CPoly* poly)
	{
		return false;
	}

	internal unsafe static bool agt(CSurfaceSolid* b, int itemSurface, int itemHole, CPoly* poly)
	{
		return false;
	}
}

namespace MCppLink
{
	// Further entry points of the collision and NC export kernel that 023 and 029 call. Without
	// the kernel a collision collection holds no pairs, no page or side is found (-1), no
	// collision or penetration is detected, and no machine list or interface file is written.
	public partial class NcCollisionCollectionW
	{
		public NcCollisionPairW Item(int i) => null;
		public bool CollisionDetection(NCTreeStructW tree, longArrayW nodeIDs, double tol) => false;
		public bool CollisionDetectionWithLine(NCTreeStructW tree, int nodeID, XYZW p1, XYZW p2, double tol) => false;
		public bool GetBoxPenetratesWithLine(NCTreeStructW tree, int nodeID, EqRayW ray, bool bLocal) => false;
		public void GetBoxPenetratesWithCrossRays(NCTreeStructW tree, int nodeID1, int nodeID2, EqPlaneW p1, EqPlaneW p2, EqPlaneW p3, EqPlaneW p4, EqPlaneW p5, EqPlaneW p6, EqRayW r1, EqRayW r2, EqRayW r3, EqRayW r4) { }
		public static int GetTopPage(NCTreeStructW tree, int nodeID) => -1;
		public static int GetRefSide(NCTreeStructW tree, int nodeID, XYZW dir) => -1;
		public static bool GetKerfRefPages(NCTreeStructW tree, int jointID, EqPlaneW plane1, EqPlaneW plane2, ref int page) => false;
		public static bool GetKerfRefPages(NCTreeStructW tree, int nodeID, int jointID, ref int pageBoard, ref int pageSide, ref int pageBeam) => false;
	}
	public partial class NcMachineW
	{
		public bool CreateMachineList(NCTreeStructW tree, int basicID, double tol, bool bAll, NCTreeStructW machineTree) => false;
		public bool CreateInterfaceFile(NCTreeStructW machineTree, NCTreeStructW refTree, int machineType, string fileName) => false;
		public bool IdentifyChangedNodes(NCTreeStructW tree1, NCTreeStructW tree2, int nodeID) => false;
		public longArrayW ReviseCncUnits(NCTreeStructW tree, int nodeID) => new longArrayW();
	}
	public unsafe partial class NCTreeStructW
	{
		public bool NODE_LapJoints(int nodeID1, int nodeID2, PlaceParamW param1, PlaceParamW param2, bool bBoth) => false;
		public longArrayW CNC_TestPosInBodyWithConnectedCNCs(int cncID, longArrayW nodeIDs, double tol) => new longArrayW();
	}
}
