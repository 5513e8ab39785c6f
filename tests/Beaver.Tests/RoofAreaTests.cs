using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class RoofAreaTests
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // A roof side (80004) in a build section with a roof surface of 600 x 400 (eaves along y = 0,
        // verges at x = 0 and x = 600, ridge at y = 400) and an opening of 100 x 100.
        internal static int RoofSide(NCTreeStructW tree, int section)
        {
            int crease = tree.NODE_CreateLogicalClient(section, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            PolygonW sur = new PolygonW();
            sur.Add(new PolyPointW(0, 0, 0, 2));
            sur.Add(new PolyPointW(600, 0, 0, 1));
            sur.Add(new PolyPointW(600, 400, 0, 0));
            sur.Add(new PolyPointW(0, 400, 0, 1));
            int surID = tree.PLATE_Create("Dachflaeche", sur, 80400, null);
            PolygonW hole = new PolygonW();
            hole.Add(new PolyPointW(100, 100, 0));
            hole.Add(new PolyPointW(200, 100, 0));
            hole.Add(new PolyPointW(200, 200, 0));
            hole.Add(new PolyPointW(100, 200, 0));
            tree.NODE_SetAsCurrent(surID);
            tree.PLATE_Create("Oeffnung", hole, 80451, 100, null);
            return crease;
        }

        static MDIParent Open(out Timer t)
        {
            MDIParent mdi = new MDIParent(null);
            t = new Timer { Interval = 300 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close(); };
            t.Start();
            mdi.Show();
            Application.DoEvents();
            return mdi;
        }

        static double Area(NCTreeStructW tree, int crease, int machine)
        {
            longArrayW ids = tree.NODE_GetClientIDs(crease, machine, machine);
            Assert.Equal(1, ids.Count);
            return tree.PLATE_GetPolygon(ids.ItemVal(0)).ComputeArea();
        }

        // job "Roof areas": the menu gives each roof surface of the build section its rough, tile and
        // insulation surfaces, the rough and insulation surfaces with the overhangs at eaves and
        // verges, each with the surface's opening; a second run replaces them
        [Fact]
        public void RoofAreasMenuCreatesQuantitySurfacesOnTheRoofSurface()
        {
            Timer t;
            MDIParent mdi = Open(out t);
            ProjectData project = (ProjectData)typeof(MDIParent).GetField("mProject", All).GetValue(mdi);
            NCTreeStructW tree = (NCTreeStructW)typeof(MDIParent).GetProperty("NcTree", All).GetValue(mdi);
            project.CurrentBuildSectionID = tree.NODE_CreateLogicalClient(0, "BA", new Matrix43W());
            int crease = RoofSide(tree, project.CurrentBuildSectionID);
            int other = RoofSide(tree, tree.NODE_CreateLogicalClient(0, "BA2", new Matrix43W()));
            var para = project.defaultValues.mRoofAreaComputeDlg;
            para.mUnplaned_OverhangEave = 50;
            para.mUnplaned_OverhangVerge = 20;
            para.mIso_OverhangEave = 10;

            MethodInfo menu = typeof(MDIParent).GetMethod("menuItemComputeRoofAreas_Click", All);
            menu.Invoke(mdi, new object[] { null, null });
            menu.Invoke(mdi, new object[] { null, null });
            t.Stop();

            Assert.Equal(640 * 450, Area(tree, crease, 80460), 6);
            Assert.Equal(600 * 400, Area(tree, crease, 80461), 6);
            Assert.Equal(600 * 410, Area(tree, crease, 80462), 6);
            foreach (int[] m in new[] { new[] { 80460, 80453 }, new[] { 80461, 80455 }, new[] { 80462, 80454 } })
            {
                int id = tree.NODE_GetClientIDs(crease, m[0], m[0]).ItemVal(0);
                longArrayW holes = tree.NODE_GetClientIDs(id, m[1], m[1]);
                Assert.Equal(1, holes.Count);
                Assert.Equal(100 * 100, tree.PLATE_GetPolygon(holes.ItemVal(0)).ComputeArea(), 6);
            }
            // the tile surface carries the roof edges, eaves and verges from the surface's point types
            int tile = tree.NODE_GetClientIDs(crease, 80461, 80461).ItemVal(0);
            Assert.Equal(new[] { 80302, 80301, 80300, 80301 }, tree.BOUGH_GetTreeIDArray(tile, 80299, 80313).mArray.Select(tree.NODE_GetMachineNumber));
            // another build section stays without
            Assert.Equal(0, tree.NODE_GetClientIDs(other, 80460, 80464).Count);
            // the batten run's fallback only adds the missing ones: existing surfaces stay as they are
            para.mUnplaned_OverhangEave = 0;
            new Beaver.Common.Roof.TreeRoof(mdi, (string)null).CreateQuantityRoofSurfaces(0, false);
            Assert.Equal(640 * 450, Area(tree, crease, 80460), 6);
            Assert.Equal(640 * 400, Area(tree, other, 80460), 6);
            mdi.Close();
        }

        // job "Battens": the batten run closes each roof surface with end boards at its verges,
        // and with "create eave boards" at its eaves too, outside the battens' surface
        [Fact]
        public void EndBoardsGoToVergesAndOnRequestToEaves()
        {
            Timer t;
            MDIParent mdi = Open(out t);
            t.Stop();
            ProjectData project = (ProjectData)typeof(MDIParent).GetField("mProject", All).GetValue(mdi);
            NCTreeStructW tree = (NCTreeStructW)typeof(MDIParent).GetProperty("NcTree", All).GetValue(mdi);
            int crease = RoofSide(tree, tree.NODE_CreateLogicalClient(0, "BA", new Matrix43W()));
            int sur = tree.NODE_GetClientIDs(crease, 80400, 80400).ItemVal(0);
            PolygonW poly = tree.PLATE_GetPolygon(sur);
            foreach (bool eaves in new[] { false, true })
            {
                project.defaultValues.mRoofAreaComputeDlg.mCreateEaveBoards = eaves;
                tree.BOUGH_Delete_CNC(sur, 10029, 10029);
                tree.NODE_SetAsCurrent(sur);
                new Beaver.Common.Roof.TreeRoof(mdi, tree, (Matrix43W)null).CreateRoofEndBoards(poly, tree.NODE_GetMatrix(sur), 3, 0.5, 0);
                longArrayW boards = tree.NODE_GetClientIDs(sur, 10029, 10029);
                Assert.Equal(eaves ? 3 : 2, boards.Count);
                // the verge board at x = 600 lies outside by half its thickness, hanging 15 + 3 down
                Assert.Contains(boards.mArray, b => tree.NODE_GetMatrix(b).Get41() == 601 && tree.NODE_GetMatrix(b).Get43() == -9);
            }
            mdi.Close();
        }
    }
}
