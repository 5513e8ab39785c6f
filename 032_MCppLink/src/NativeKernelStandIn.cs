// Stand-in for the native geometry kernel (hidden lines, tessellation, surface solids, NC export,
// collision and the NC master tree). The kernel is not part of this source; these entry points
// only let the wrappers run: constructors give an empty, zeroed object, counts are 0, queries
// answer false and destructors have nothing to free. Computed for real are the raw solids of the
// components and their tessellation (a timber's box, a plate's polygon extruded by its
// thickness, see RawSolid), the boolean operations on polygons (union, intersection,
// difference, through Clipper2) and the reference side that a direction points to. Not
// computed: the processings on the solids, roof surfaces, booleans of solids and hidden lines.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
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

	internal unsafe static void CAnalysisExport_dtor(CAnalysisExport* b)
	{
	}

	internal unsafe static CMachineExport* CMachineExport_ctor(CMachineExport* b)
	{
		return (CMachineExport*)Module1.ZeroBlock(b, 72);
	}

	internal unsafe static void CMachineExport_dtor(CMachineExport* b)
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

	internal unsafe static void CNcCollisionCollection_dtor(CNcCollisionCollection* b)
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

	internal unsafe static void CNCTreeFilter_dtor(CNCTreeFilter* b)
	{
	}

	internal unsafe static void CNCTreeStruct_dtor(CNCTreeStruct* b)
	{
	}

	internal unsafe static CNetHidden* CNetHidden_ctor(CNetHidden* b, int viewDir)
	{
		Module1.ZeroBlock(b, 32);
		*(int*)b = viewDir;
		return b;
	}

	internal unsafe static void CNetHidden_dtor(CNetHidden* b)
	{
	}

	internal unsafe static CGluTessAreaObj* CGluTessAreaObj_ctor(CGluTessAreaObj* b)
	{
		return (CGluTessAreaObj*)Module1.ZeroBlock(b, 144);
	}

	internal unsafe static void CGluTessAreaObj_dtor(CGluTessAreaObj* b)
	{
		Module1.CGluTessAreaObj_Clear(b);
	}

	// The tessellation object keeps a handle to the raw solid it took in its first word.
	private unsafe static MCppLink.RawSolid TessSolid(CGluTessAreaObj* b)
	{
		IntPtr h = *(IntPtr*)b;
		return h == IntPtr.Zero ? null : (MCppLink.RawSolid)GCHandle.FromIntPtr(h).Target;
	}

	internal unsafe static bool CGluTessAreaObj_Assume(CGluTessAreaObj* b, MCppLink.RawSolid solid)
	{
		Module1.CGluTessAreaObj_Clear(b);
		if (solid == null)
		{
			return false;
		}
		*(IntPtr*)b = GCHandle.ToIntPtr(GCHandle.Alloc(solid));
		return true;
	}

	internal unsafe static int CGluTessAreaObj_GetCntSurfaces(CGluTessAreaObj* b)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		return solid == null ? 0 : solid.mSurfaces;
	}

	internal unsafe static bool CGluTessAreaObj_bTextureOffset(CGluTessAreaObj* b)
	{
		return false;
	}

	internal unsafe static void CGluTessAreaObj_Clear(CGluTessAreaObj* b)
	{
		IntPtr h = *(IntPtr*)b;
		if (h != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(h).Free();
			*(IntPtr*)b = IntPtr.Zero;
		}
	}

	internal unsafe static int CGluTessAreaObj_GetCntPoints(CGluTessAreaObj* b)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		return solid == null ? 0 : solid.mPoints.Count;
	}

	internal unsafe static int CGluTessAreaObj_GetCntTriangles(CGluTessAreaObj* b)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		return solid == null ? 0 : solid.mTriangles.Count;
	}

	internal unsafe static bool CGluTessAreaObj_GetPoint(CGluTessAreaObj* b, int item, double* x, double* y, double* z)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		if (solid == null || item < 0 || item >= solid.mPoints.Count)
		{
			return false;
		}
		double[] p = solid.mPoints[item];
		*x = p[0];
		*y = p[1];
		*z = p[2];
		return true;
	}

	internal unsafe static bool CGluTessAreaObj_GetTriangle(CGluTessAreaObj* b, int item, int* t1, int* t2, int* t3)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		if (solid == null || item < 0 || item >= solid.mTriangles.Count)
		{
			return false;
		}
		int[] t = solid.mTriangles[item];
		*t1 = t[0];
		*t2 = t[1];
		*t3 = t[2];
		return true;
	}

	internal unsafe static int CGluTessAreaObj_GetNcTreeID(CGluTessAreaObj* b)
	{
		MCppLink.RawSolid solid = Module1.TessSolid(b);
		return solid == null ? -1 : solid.mTreeID;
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

	internal unsafe static CPoly* CPoly_ctor(CPoly* b)
	{
		return (CPoly*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void CPoly_dtor(CPoly* b)
	{
	}

	internal unsafe static void CPoly_Assign(CPoly* target, CPoly* source)
	{
	}

	internal unsafe static int CPoly_GetCnt(CPoly* b)
	{
		return 0;
	}

	internal unsafe static bool CPoly_GetPoint(CPoly* b, int item, void* point)
	{
		return false;
	}

	internal unsafe static CSurfaceSolid* CSurfaceSolid_ctor(CSurfaceSolid* b)
	{
		return (CSurfaceSolid*)Module1.ZeroBlock(b, 8);
	}

	internal unsafe static void CSurfaceSolid_dtor(CSurfaceSolid* b)
	{
	}

	internal unsafe static void CSurfaceSolid_Assign(CSurfaceSolid* target, CSurfaceSolid* source)
	{
	}

	internal unsafe static int CSurfaceSolid_SurfaceGetCnt(CSurfaceSolid* b)
	{
		return 0;
	}

	internal unsafe static int CSurfaceSolid_SurfaceHoleGetCnt(CSurfaceSolid* b, int itemSurface)
	{
		return 0;
	}

	internal unsafe static bool CSurfaceSolid_SurfaceGetOutlinePoly(CSurfaceSolid* b, int itemSurface, CPoly* poly)
	{
		return false;
	}

	internal unsafe static bool CSurfaceSolid_SurfaceGetHolePoly(CSurfaceSolid* b, int itemSurface, int itemHole, CPoly* poly)
	{
		return false;
	}
}

namespace MCppLink
{
	// The raw solid of a component as the kernel hands it to the tessellation: its points in the
	// world, the triangles over them (point indexes, turning outward) and the count of its
	// surfaces. Processings and booleans are not applied to it.
	internal class RawSolid
	{
		public int mTreeID = -1;
		public int mSurfaces;
		public List<double[]> mPoints = new List<double[]>();
		public List<int[]> mTriangles = new List<int[]>();

		// A box along the X axis from 0 to l, its width b and height h centred about the axis.
		public void Box(double l, double b, double h)
		{
			for (int i = 0; i < 8; i++)
			{
				mPoints.Add(new[] { (i & 1) == 0 ? 0.0 : l, (i & 2) == 0 ? -0.5 * b : 0.5 * b, (i & 4) == 0 ? -0.5 * h : 0.5 * h });
			}
			int[,] faces = { { 0, 2, 3, 1 }, { 4, 5, 7, 6 }, { 0, 1, 5, 4 }, { 2, 6, 7, 3 }, { 0, 4, 6, 2 }, { 1, 3, 7, 5 } };
			for (int f = 0; f < 6; f++)
			{
				Quad(faces[f, 0], faces[f, 1], faces[f, 2], faces[f, 3], false);
			}
			mSurfaces = 6;
		}

		// The polygon and its copy moved by the thickness along Z, joined by a side for each edge.
		public void Extrude(List<PolyPointW> poly, double thickness)
		{
			int n = poly.Count;
			double area = 0.0;
			for (int i = 0; i < n; i++)
			{
				mPoints.Add(new[] { poly[i].X, poly[i].Y, poly[i].Z });
				area += poly[i].X * poly[(i + 1) % n].Y - poly[(i + 1) % n].X * poly[i].Y;
			}
			for (int i = 0; i < n; i++)
			{
				mPoints.Add(new[] { poly[i].X, poly[i].Y, poly[i].Z + thickness });
			}
			List<int> ring = new List<int>();
			for (int i = 0; i < n; i++)
			{
				ring.Add(area >= 0.0 ? i : n - 1 - i);
			}
			bool up = thickness > 0.0;
			foreach (int[] t in Ears(ring))
			{
				mTriangles.Add(up ? new[] { t[2], t[1], t[0] } : new[] { t[0], t[1], t[2] });
				mTriangles.Add(up ? new[] { n + t[0], n + t[1], n + t[2] } : new[] { n + t[2], n + t[1], n + t[0] });
			}
			for (int i = 0; i < n; i++)
			{
				int a = ring[i], b = ring[(i + 1) % n];
				Quad(a, b, n + b, n + a, !up);
			}
			mSurfaces = n + 2;
		}

		// The triangles of the polygon (counter-clockwise in XY) by cutting off its ears.
		private List<int[]> Ears(List<int> ring)
		{
			List<int[]> tris = new List<int[]>();
			List<int> v = new List<int>(ring);
			while (v.Count > 3)
			{
				int cut = -1, flat = -1;
				for (int i = 0; i < v.Count && cut < 0; i++)
				{
					int a = v[(i + v.Count - 1) % v.Count], b = v[i], c = v[(i + 1) % v.Count];
					double cross = Cross(a, b, c);
					if (Math.Abs(cross) < 1e-9)
					{
						flat = i;
					}
					if (cross > 1e-9 && !v.Exists(p => p != a && p != b && p != c && Cross(a, b, p) >= 0.0 && Cross(b, c, p) >= 0.0 && Cross(c, a, p) >= 0.0))
					{
						cut = i;
						tris.Add(new[] { a, b, c });
					}
				}
				if (cut < 0 && flat < 0)
				{
					return tris;
				}
				v.RemoveAt(cut >= 0 ? cut : flat);
			}
			if (v.Count == 3 && Math.Abs(Cross(v[0], v[1], v[2])) >= 1e-9)
			{
				tris.Add(v.ToArray());
			}
			return tris;
		}

		private double Cross(int a, int b, int c)
		{
			double[] p = mPoints[a], q = mPoints[b], r = mPoints[c];
			return (q[0] - p[0]) * (r[1] - p[1]) - (q[1] - p[1]) * (r[0] - p[0]);
		}

		private void Quad(int a, int b, int c, int d, bool flip)
		{
			mTriangles.Add(flip ? new[] { a, c, b } : new[] { a, b, c });
			mTriangles.Add(flip ? new[] { a, d, c } : new[] { a, c, d });
		}

		// Places the points with the matrix (rows 1-3 the axes, row 4 the origin).
		public void Transform(double[] m)
		{
			foreach (double[] p in mPoints)
			{
				double x = p[0], y = p[1], z = p[2];
				for (int j = 0; j < 3; j++)
				{
					p[j] = m[j] * x + m[3 + j] * y + m[6 + j] * z + m[9 + j];
				}
			}
		}
	}

	// Further entry points of the collision and NC export kernel that 023 and 029 call. Without
	// the kernel a collision collection holds no pairs, no top page is found (-1), no
	// collision or penetration is detected, and no machine list or interface file is written.
	public partial class NcCollisionCollectionW
	{
		public NcCollisionPairW Item(int i) => null;
		public bool CollisionDetection(NCTreeStructW tree, longArrayW nodeIDs, double tol) => false;
		public bool CollisionDetectionWithLine(NCTreeStructW tree, int nodeID, XYZW p1, XYZW p2, double tol) => false;
		public bool GetBoxPenetratesWithLine(NCTreeStructW tree, int nodeID, EqRayW ray, bool bLocal) => false;
		public void GetBoxPenetratesWithCrossRays(NCTreeStructW tree, int nodeID1, int nodeID2, EqPlaneW p1, EqPlaneW p2, EqPlaneW p3, EqPlaneW p4, EqPlaneW p5, EqPlaneW p6, EqRayW r1, EqRayW r2, EqRayW r3, EqRayW r4) { }
		public static int GetTopPage(NCTreeStructW tree, int nodeID) => -1;
		/// <summary>
		/// The reference side of the node (-1: the current node) whose outward normal lies nearest
		/// the world direction: 1 +Y, 2 -Z, 3 -Y and 4 +Z of the node's axes, as
		/// TreeCNC.GetRefSideVector reads them, 5 the begin (-X) and 6 the end (+X). -1 without a
		/// node or a direction.
		/// </summary>
		public static int GetRefSide(NCTreeStructW tree, int nodeID, XYZW dir)
		{
			if (tree == null || dir == null || tree.NODE_GetMachineNumber(nodeID) == -1) return -1;
			Matrix43W m = tree.NODE_GetMatrix(nodeID);
			double x = m.Get11() * dir.GetX() + m.Get12() * dir.GetY() + m.Get13() * dir.GetZ();
			double y = m.Get21() * dir.GetX() + m.Get22() * dir.GetY() + m.Get23() * dir.GetZ();
			double z = m.Get31() * dir.GetX() + m.Get32() * dir.GetY() + m.Get33() * dir.GetZ();
			double[] along = { y, -z, -y, z, -x, x };
			int side = -1;
			double best = 1e-12;
			for (int i = 0; i < along.Length; i++)
			{
				if (along[i] > best)
				{
					best = along[i];
					side = i + 1;
				}
			}
			return side;
		}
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
