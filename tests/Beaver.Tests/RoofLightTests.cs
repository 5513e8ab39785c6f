/*
 * Three tests build small roof trees in memory and check roof-light and hole jobs. A roof side
 * with rafters gets a light whose trimmers are measured in the light's own tree. A hole is cut
 * into the board beneath it while a listed helper node is deleted. The insert command files a new
 * light under its roof side. Each roof side carries machine 80004, and results are read back by
 * machine number.
 */
using System.Linq;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Common;
using Beaver.Common.Roof;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class RoofLightTests
    {
        // job "Roof light": the dialog computes the light on a roof side (pitch 45) with rafters 10 wide,
        // 20 high at x = 100, 200, 300; the window 60 x 80 at x = 150, 100 up the slope gets its two
        // trimmers from the rafter at 100 to the one at 300, 20 + 7.5 below and above the window
        [Fact]
        public void RoofLightGetsTrimmersBetweenTheRaftersBesideIt()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int crease = tree.NODE_CreateLogicalClient(0, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            tree.NODE_AttribSet(RoofCreaseW.SPitch(), "45", false);
            PolygonW sur = new PolygonW();
            sur.Add(new PolyPointW(0, 0, 0));
            sur.Add(new PolyPointW(600, 0, 0));
            sur.Add(new PolyPointW(600, 400, 0));
            sur.Add(new PolyPointW(0, 400, 0));
            int surID = tree.PLATE_Create("Dachflaeche", sur, 80400, null);
            FieldSeperateParam param = new FieldSeperateParam();
            param.mAxisCol = new EqRayCollection();
            // Three axes at x = 100, 200 and 300 run from eaves (y = 0) to ridge (y = 400), one
            // rafter per axis.
            foreach (int x in new[] { 100, 200, 300 })
                param.mAxisCol.Add(new EqRay(new VecXYZ(x, 0, 0), new VecXYZ(x, 400, 0)));
            int machine = -1;
            string matName = "";
            // The machine and material name go in by reference with -1 and an empty string; the
            // returned ids are not needed here.
            CmdHowRafterBase.PlaceBeams(null, tree, eRefplaneTyp.roof, surID, null, param, ref machine, "Sparren", null, false, ref matName);

            RoofLight light = new RoofLight(tree, null, null);
            light.miCreaseID = crease;
            // The light works in the roof surface's frame, so the matrix and its inverse are both
            // taken from the plate's matrix.
            light.mSurfaceMat = new Matrix43(tree.NODE_GetMatrix(surID));
            light.mInvSurfaceMat = Matrix43.Invert(light.mSurfaceMat);
            // With the window 60 wide starting at x = 150 it spans 150 to 210 and crosses the
            // rafter at 200, so its trimmers must reach from the rafter at 100 to the one at 300.
            light.mParam.mdDistanceToCorner = 150;
            // Trimmers are computed first, then the light's components, and only then is the
            // light's own tree built, with its root returned in id.
            light.ComputeTrimmer();
            light.ComputeRoofLightComponente87();
            int id;
            NCTreeStructW lightTree = light.CreateRoofLightTree(out id, true);

            var trimmers = lightTree.NODE_GetClientIDs(id, 10023, 10023).mArray;
            // The window runs from 100 to 180 up the slope, so the expected y values are 100 -
            // 27.5 - 5 = 67.5 and 180 + 27.5 + 5 = 212.5, in that order.
            Assert.Equal(new[] { 100 - 27.5 - 5, 180 + 27.5 + 5 }, trimmers.Select(t => lightTree.NODE_GetMatrix(t).Get42()));
            Assert.All(trimmers, t => Assert.Equal(105, lightTree.NODE_GetMatrix(t).Get41(), 6));
            // Both trimmers start at x = 105, and the length 190 ends them at 295.
            Assert.All(trimmers, t => Assert.Equal(190, lightTree.NODE_ParameterGet(t, "LX").dVal, 6));
            Assert.Equal(1, lightTree.NODE_GetClientIDs(id, 44000, 44000).Count);
        }

        // job "Structure holes": a hole of the roof side is cut into the board it lies on, not into the
        // one beside it; the listed nodes are deleted
        [Fact]
        public void StructureHoleIsCutIntoTheBoardBelowIt()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int crease = tree.NODE_CreateLogicalClient(0, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            // Two boards 200 wide, at x = 0 to 200 and x = 300 to 500; the roof side is made
            // current before each plate so both are created under it.
            int[] boards = new[] { 0, 300 }.Select(x =>
            {
                PolygonW b = new PolygonW();
                b.Add(new PolyPointW(x, 0, 0));
                b.Add(new PolyPointW(x + 200, 0, 0));
                b.Add(new PolyPointW(x + 200, 400, 0));
                b.Add(new PolyPointW(x, 400, 0));
                tree.NODE_SetAsCurrent(crease);
                return tree.PLATE_Create("Schalung", b, 10204, 2, null);
            }).ToArray();
            // The square hole from 50 to 150 lies wholly on the first board and nowhere near the
            // second.
            PolygonW hole = new PolygonW();
            hole.Add(new PolyPointW(50, 50, 0));
            hole.Add(new PolyPointW(150, 50, 0));
            hole.Add(new PolyPointW(150, 150, 0));
            hole.Add(new PolyPointW(50, 150, 0));
            tree.NODE_SetAsCurrent(crease);
            int holeID = tree.PLATE_Create("Loch", hole, 80451, 100, null);
            int help = tree.NODE_CreateLogicalClient(crease, "Hilfsknoten", new Matrix43W());

            longArrayW holes = new longArrayW();
            holes.Add(holeID);
            longArrayW del = new longArrayW();
            del.Add(help);
            new TreeRoof(false, tree, null).PlaceStructureHoles(holes, del);

            // Single fails unless exactly one cut lands on the first board; its area is 100 * 100
            // and its first corner sits at x = 50.
            int cut = tree.NODE_GetClientIDs(boards[0], 80451, 80451).mArray.Single();
            Assert.Equal(100 * 100, tree.PLATE_GetSurface(cut).ComputeArea(), 6);
            Assert.Equal(50, tree.PLATE_GetSurface(cut).Item(0).X, 6);
            Assert.Equal(0, tree.NODE_GetClientIDs(boards[1], 80451, 80451).Count);
            // Returning false shows the helper node passed in the delete list no longer exists.
            Assert.False(tree.NODE_SetAsCurrent(help));
        }

        // job "Insert roof light" on a roof surface of a roof section (reference line 80121, roof side
        // 80004): the command finds its section and roof side and puts the light (80206) into the
        // roof side's roof-lights folder (80205)
        [Fact]
        public void InsertedRoofLightLandsInTheRoofSidesFolder()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int section = tree.NODE_PlaceComponent("Bezugslinie", new XYZW(0, 0, 0), new XYZW(600, 0, 0), 0, 0, 0);
            tree.NODE_SetMachineNumber(80121);
            tree.NODE_AttribSet("LX", "600", false);
            int crease = tree.NODE_CreateLogicalClient(section, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            tree.NODE_AttribSet(RoofCreaseW.SPitch(), "45", false);
            // Only three corners, so the roof surface here is a triangle.
            PolygonW sur = new PolygonW();
            sur.Add(new PolyPointW(0, 0, 0));
            sur.Add(new PolyPointW(600, 0, 0));
            sur.Add(new PolyPointW(600, 400, 0));
            int surID = tree.PLATE_Create("Dachflaeche", sur, 80400, null);

            Beaver.Commands.Roofs.CmdHowCreateRoofLight cmd = new Beaver.Commands.Roofs.CmdHowCreateRoofLight(tree, new BeaverRes.StringManager(), true, new BeaverDll.View3D.D3DSolidModel());
            // Preparing from the surface must succeed before the insert, which then needs the
            // section and roof side it found.
            Assert.True(cmd.PrepareRooflightForNemetschek(surID));
            Assert.True(cmd.InsertRoofLight87());
            int folder = tree.NODE_GetClientIDs(crease, 80205, 80205).ItemVal(0);
            Assert.Equal(1, tree.NODE_GetClientIDs(folder, 80206, 80206).Count);
        }
    }
}
