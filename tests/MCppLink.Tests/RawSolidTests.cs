using System.Collections.Generic;
using MCppLink;
using Xunit;

namespace MCppLink.Tests
{
	public class RawSolidTests
	{
		// The volume that the triangles of a tessellated item enclose; positive when they all turn
		// outward.
		private static double Volume(NCTreeStructW tree, int item, out int treeID)
		{
			TesselSolidObjW tess = new TesselSolidObjW();
			treeID = -1;
			if (!tree.SOLID_Tessel(item, tess))
				return 0.0;
			treeID = tess.GetNcTreeID();
			List<double[]> pts = new List<double[]>();
			double x = 0, y = 0, z = 0;
			for (int i = 0; i < tess.GetAreaObjPointCount(); i++)
			{
				tess.GetAreaObjPoint(i, ref x, ref y, ref z);
				pts.Add(new[] { x, y, z });
			}
			double v = 0.0;
			Triangle t = new Triangle();
			for (int i = 0; i < tess.GetCntTriangles(); i++)
			{
				tess.GetTrianglePointsIndex(i, t);
				double[] a = pts[t.m_T1], b = pts[t.m_T2], c = pts[t.m_T3];
				v += (a[0] * (b[1] * c[2] - b[2] * c[1]) - a[1] * (b[0] * c[2] - b[2] * c[0]) + a[2] * (b[0] * c[1] - b[1] * c[0])) / 6.0;
			}
			tess.Clear();
			return v;
		}

		// A timber's box and a plate's polygon (concave, running clockwise) extruded by its
		// thickness, either way, are closed and turn outward; a processing unit under the timber
		// and a surface without thickness get no solid of their own.
		[Fact]
		public void RawSolidsOfTimbersAndPlatesEncloseTheirVolume()
		{
			NCTreeStructW tree = new NCTreeStructW(true);
			tree.NODE_SetAsCurrent(0);
			int bsec = tree.NODE_CreateLogicalClient("BA 1");
			tree.NODE_SetAsCurrent(bsec);
			int timber = tree.NODE_PlaceComponent("Pfette", new XYZW(100, 0, 250), new XYZW(100, 400, 250), 30, 10, 20);
			tree.CNC_SelectMachineUnit("Bohrung");
			tree.CNC_UnitSetParameter("L", 10.0);
			tree.CNC_UnitSetParameter("Wy", 2.0);
			tree.CNC_UnitSetParameter("Hz", 2.0);
			tree.CNC_PlaceMachineUnit(timber, new XYZW(50, 0, 0));
			PolygonW l = new PolygonW();
			foreach (double[] p in new[] { new[] { 0.0, 0.0 }, new[] { 0.0, 200.0 }, new[] { 100.0, 200.0 }, new[] { 100.0, 100.0 }, new[] { 300.0, 100.0 }, new[] { 300.0, 0.0 } })
				l.Add(new PolyPointW(p[0], p[1], 0));
			tree.NODE_SetAsCurrent(bsec);
			int plate = tree.PLATE_Create("Platte", l, 83010, 4.0, null);
			tree.NODE_SetAsCurrent(bsec);
			int ceiling = tree.PLATE_Create("Decke", l, 83010, -2.0, null);
			tree.NODE_SetAsCurrent(bsec);
			tree.PLATE_Create("Fläche", l, 83011, 0.0, null);

			Dictionary<int, double> volumes = new Dictionary<int, double>();
			int cnt = tree.SOLID_CollectionCreate(bsec);
			for (int i = 0; i < cnt; i++)
			{
				int id;
				double v = Volume(tree, i, out id);
				if (id >= 0)
					volumes[id] = v;
			}
			Assert.Equal(new[] { timber, plate, ceiling }, volumes.Keys);
			Assert.Equal(400 * 10 * 20, volumes[timber], 6);
			Assert.Equal(40000 * 4, volumes[plate], 6);
			Assert.Equal(40000 * 2, volumes[ceiling], 6);
		}
	}
}
