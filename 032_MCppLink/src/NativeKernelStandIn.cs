// Stand-in for the native geometry kernel (hidden lines, tessellation, surface solids, NC export,
// collision and the NC master tree). The kernel is not part of this source; these entry points
// only let the wrappers run: constructors give an empty, zeroed object, counts are 0, queries
// answer false and destructors have nothing to free. The boolean operations on polygons (union,
// intersection, difference) are computed for real through Clipper2.

using System;
using Clipper2Lib;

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

	// The boolean union of polygons in XY: each joined outline followed by its holes; null when
	// nothing is left.
	internal static MCppLink.PolygonArrayW PolygonBoolUnion(MCppLink.PolygonArrayW polys, double tol)
	{
		return Module1.PolygonBool(ClipType.Union, polys, new MCppLink.PolygonArrayW(), true, tol);
	}

	// The boolean intersection of two polygons in XY: the common pieces; null when they do not meet.
	internal static MCppLink.PolygonArrayW PolygonBoolIntersection(MCppLink.PolygonW a, MCppLink.PolygonW b, double tol)
	{
		return Module1.PolygonBool(ClipType.Intersection, new MCppLink.PolygonArrayW { a }, new MCppLink.PolygonArrayW { b }, false, tol);
	}

	// The polygon less the cut polygons in XY: the pieces left, each followed by its holes when
	// bHoles asks (without, a cut polygon lying inside is not returned); null when nothing is left.
	internal static MCppLink.PolygonArrayW PolygonBoolDifference(MCppLink.PolygonW poly, MCppLink.PolygonArrayW cut, bool bHoles, double tol)
	{
		return Module1.PolygonBool(ClipType.Difference, new MCppLink.PolygonArrayW { poly }, cut, bHoles, tol);
	}

	// Clipper2 rounds to 10^-precision: two decimal places finer than tol (at most 8). The outlines
	// keep the sense of rotation of the first subject polygon, holes run the other way; Z is taken
	// from the nearest side of the given polygons.
	private static MCppLink.PolygonArrayW PolygonBool(ClipType type, MCppLink.PolygonArrayW subject, MCppLink.PolygonArrayW clip, bool bHoles, double tol)
	{
		int precision = (int)Math.Max(0.0, Math.Min(8.0, 2.0 - Math.Floor(Math.Log10(tol))));
		PolyTreeD tree = new PolyTreeD();
		Clipper.BooleanOp(type, Module1.ToPaths(subject), Module1.ToPaths(clip), tree, FillRule.NonZero, precision);
		bool reverse = subject.Count > 0 && !subject.Item(0).IsSenseOfRotationPositiv();
		MCppLink.PolygonArrayW result = new MCppLink.PolygonArrayW();
		Module1.AddOutlines(result, tree, bHoles, reverse, subject, clip);
		return result.Count > 0 ? result : null;
	}

	private static PathsD ToPaths(MCppLink.PolygonArrayW polys)
	{
		PathsD paths = new PathsD();
		foreach (MCppLink.PolygonW poly in polys)
		{
			PathD path = new PathD(poly.Count);
			for (int i = 0; i < poly.Count; i++)
			{
				path.Add(new PointD(poly.Item(i).X, poly.Item(i).Y));
			}
			// All run counter-clockwise, so that overlaps of polygons running either way add up.
			paths.Add(Clipper.IsPositive(path) ? path : Clipper.ReversePath(path));
		}
		return paths;
	}

	// Each outline of the tree, followed by its holes when bHoles asks; islands inside a hole
	// follow as outlines of their own.
	private static void AddOutlines(MCppLink.PolygonArrayW result, PolyPathD node, bool bHoles, bool reverse, MCppLink.PolygonArrayW a, MCppLink.PolygonArrayW b)
	{
		foreach (PolyPathD outline in node)
		{
			result.Add(Module1.ToPolygon(outline.Polygon, reverse, a, b));
			foreach (PolyPathD hole in outline)
			{
				if (bHoles)
				{
					result.Add(Module1.ToPolygon(hole.Polygon, reverse, a, b));
				}
			}
			foreach (PolyPathD hole in outline)
			{
				Module1.AddOutlines(result, hole, bHoles, reverse, a, b);
			}
		}
	}

	private static MCppLink.PolygonW ToPolygon(PathD path, bool reverse, MCppLink.PolygonArrayW a, MCppLink.PolygonArrayW b)
	{
		MCppLink.PolygonW poly = new MCppLink.PolygonW(path.Count);
		foreach (PointD pt in path)
		{
			poly.Add(new MCppLink.PolyPointW(pt.x, pt.y, Module1.GetZ(pt.x, pt.y, a, b)));
		}
		if (reverse)
		{
			poly.ChangeSenseOfRotation();
		}
		return poly;
	}

	// Z at (x, y), interpolated along the side of a or b that lies nearest in XY.
	private static double GetZ(double x, double y, MCppLink.PolygonArrayW a, MCppLink.PolygonArrayW b)
	{
		double best = double.MaxValue, z = 0.0;
		foreach (MCppLink.PolygonArrayW polys in new[] { a, b })
		{
			foreach (MCppLink.PolygonW poly in polys)
			{
				for (int i = 0; i < poly.Count; i++)
				{
					MCppLink.PolyPointW p = poly.Item(i), q = poly.Item(i + 1);
					double dx = q.X - p.X, dy = q.Y - p.Y, len2 = dx * dx + dy * dy;
					double t = (len2 > 0.0) ? Math.Max(0.0, Math.Min(1.0, ((x - p.X) * dx + (y - p.Y) * dy) / len2)) : 0.0;
					double ex = p.X + t * dx - x, ey = p.Y + t * dy - y;
					if (ex * ex + ey * ey < best)
					{
						best = ex * ex + ey * ey;
						z = p.Z + t * (q.Z - p.Z);
					}
				}
			}
		}
		return z;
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
