using System.Linq;
using Beaver.Common.Roof;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class RoofComputeTests
    {
        // A roof (80101, rafters at no more than 100) with a roof side (80004) with rafters 8/20 and
        // a roof surface 600 wide (verges at x = 0 and 600, eaves overhang to y = -50, ridge at
        // y = 400)
        internal static int RoofWithASide(NCTreeStructW tree, out int crease, out int surID)
        {
            int style = tree.NODE_CreateLogicalClient(0, "Dach", new Matrix43W());
            tree.NODE_SetAsCurrent(style);
            tree.NODE_SetMachineNumber(80101);
            tree.NODE_AttribSet(RoofStyleW.SMaxRafterDistance(), "100", false);
            int partial = tree.NODE_CreateLogicalClient(style, "Satteldach", new Matrix43W());
            tree.NODE_SetAsCurrent(partial);
            tree.NODE_SetMachineNumber(80111);
            crease = tree.NODE_CreateLogicalClient(partial, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            tree.NODE_AttribSet(RoofCreaseW.SWithRafter(), "True", false);
            tree.NODE_AttribSet(RoofCreaseW.SRafterWidth(), "8", false);
            tree.NODE_AttribSet(RoofCreaseW.SRafterHeight(), "20", false);
            PolygonW sur = new PolygonW();
            sur.Add(new PolyPointW(0, -50, 0));
            sur.Add(new PolyPointW(600, -50, 0));
            sur.Add(new PolyPointW(600, 400, 0));
            sur.Add(new PolyPointW(0, 400, 0));
            surID = tree.PLATE_Create("Dachflaeche", sur, 80400, null);
            return style;
        }

        // job "Compute roof": a roof side with rafters 8/20 and a roof surface 600 wide (verges at
        // x = 0 and 600, eaves overhang to y = -50, ridge at y = 400) gets its rafters from eaves to
        // ridge, spaced evenly from verge to verge at no more than the roof's 100; a second run
        // replaces them
        [Fact]
        public void Compute87PlacesTheRaftersOfARoofSide()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int style = RoofWithASide(tree, out int crease, out _);

            Structure structure = new Structure(tree, null);
            Assert.True(structure.Compute87(style));
            Assert.True(structure.Compute87(style));

            int[] rafters = tree.BOUGH_GetTreeIDArray(crease, 10006, 10006).mArray.ToArray();
            Assert.Equal(7, rafters.Length);
            Assert.Equal(new[] { 4.0, 102.667, 201.333, 300.0, 398.667, 497.333, 596.0 },
                rafters.Select(r => System.Math.Round(tree.NODE_GetMatrix(r).Get41(), 3)).OrderBy(x => x));
            foreach (int r in rafters)
            {
                Assert.Equal(-50, tree.NODE_GetMatrix(r).Get42(), 6);
                Assert.Equal(450, tree.NODE_ParameterGet(r, "LX").dVal, 6);
                Assert.Equal(8, tree.NODE_ParameterGet(r, "WY").dVal, 6);
                Assert.Equal(20, tree.NODE_ParameterGet(r, "HZ").dVal, 6);
            }
        }
    }
}
