/*
 * Builds a small roof tree by hand: a reference-line section holding a dormer group, an arc dormer
 * and its roof style, whose roof side has two roof segments. It then runs the build section's
 * dormer rafter pass on that tree. The test checks the segment rafters the pass places under the
 * dormer: how many there are, where they sit along the reference line, and how long each one is.
 */
using System.Linq;
using System.Reflection;
using Beaver.Commands.Roofs.Dormers;
using Beaver.Forms.Roof.Defaults;
using Beaver.Intern.Plugin;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class DormerRafterTests
    {
        // job "Roof style from a plug-in": an arc dormer of the new roof gets its arcs, on each of its
        // roof segments (408 along the reference line, 100 up the fall line) a segment rafter every 80
        [Fact]
        public void ArcDormerOfAPluginRoofGetsItsArcs()
        {
            MDIParent mdi = new MDIParent(null);
            NCTreeStructW tree = new NCTreeStructW(true);
            int section = tree.NODE_CreateLogicalClient(0, "Bezugslinie", new Matrix43W());
            tree.NODE_SetAsCurrent(section);
            tree.NODE_SetMachineNumber(80121);
            int dormers = tree.NODE_CreateLogicalClient(section, "Gauben", new Matrix43W());
            tree.NODE_SetAsCurrent(dormers);
            tree.NODE_SetMachineNumber(80200);
            int dormer = tree.NODE_CreateLogicalClient(dormers, "Gaube", new Matrix43W());
            tree.NODE_SetAsCurrent(dormer);
            tree.NODE_SetMachineNumber(80201);
            int style = tree.NODE_CreateLogicalClient(dormer, "Dachstil", new Matrix43W());
            // the dormer's roof style carries the dormer values as FromRoofAss writes them
            RoofStyleW rs = new RoofStyleW();
            new DormersBaseParam { mDormerTyp = eDormerTypes.DormerArc, mbCheckCreateRafterAttached = true, mdArchWidth = 8, mdArchHeight = 16 }.TransToRoofStyle(rs);
            // NODE_AttribSet takes no node id, so the style node is made current first to receive
            // every attribute that TransToRoofStyle put into rs.
            tree.NODE_SetAsCurrent(style);
            tree.NODE_SetMachineNumber(80101);
            for (int i = 0; i < rs.AttribsCnt(); i++)
                tree.NODE_AttribSet(rs.AttribGetName(i), rs.AttribGetVal(i), false);
            int crease = tree.NODE_CreateLogicalClient(style, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            foreach (double y in new[] { 0.0, 100.0 })
            {
                // The roof side is made current before each plate, since PLATE_Create is given no
                // parent.
                tree.NODE_SetAsCurrent(crease);
                PolygonW sur = new PolygonW();
                sur.Add(new PolyPointW(0, y, 0));
                sur.Add(new PolyPointW(408, y, 0));
                sur.Add(new PolyPointW(408, y + 100, 0));
                sur.Add(new PolyPointW(0, y + 100, 0));
                tree.PLATE_Create("Dachflaeche", sur, 80400, null);
            }

            // The pass is non-public, so it is reached through reflection, on a BuildSection built
            // for the section node and handed the hand-built tree.
            typeof(BuildSection).GetMethod("CheckForDormerRafters", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new BuildSection(mdi, section), new object[] { tree });

            int[] arcs = tree.BOUGH_GetTreeIDArray(dormer, 10006, 10006).mArray.ToArray();
            // Six rafters on each of the two segments give 12.
            Assert.Equal(12, arcs.Length);
            // From 4 to 404 in steps of 80 makes six positions, leaving 4 clear at each end of the
            // 408.
            Assert.Equal(new[] { 4.0, 84, 164, 244, 324, 404 }, arcs.Select(a => tree.NODE_GetMatrix(a).Get41()).Distinct().OrderBy(x => x));
            // Each rafter spans the full 100 of its segment up the fall line.
            Assert.All(arcs, a => Assert.Equal(100, tree.NODE_ParameterGet(a, "LX").dVal, 6));
            mdi.Close();
        }
    }
}
