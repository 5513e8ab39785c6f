/*
 * Builds a section, dormer and style node chain by hand, writes a roof style's attributes onto the
 * style node, reads them back into DormersBaseParam and hands both to DormerTimbers. The node it
 * returns is hung under the dormer, and the posts, sill and lintel found there are checked against
 * the parameters.
 */
using System.Linq;
using Beaver.Common.Roof.Dormer;
using Beaver.Forms.Roof.Defaults;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class DormerTimberTests
    {
        // job "Roof from the assistant": a dormer 250 wide, its middle at 100 on the reference line, 300
        // from it, gets posts from the parapet (150) to the opening (270) at its front corners, a sill 10
        // under them and the lintel over the front, in the tree under its dormer node
        [Fact]
        public void DormerGetsPostsSillAndLintelAtItsFront()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int section = tree.NODE_CreateLogicalClient(0, "Bezugslinie", new Matrix43W());
            // NODE_SetMachineNumber takes no id, so it acts on whichever node was made current
            // just before.
            tree.NODE_SetAsCurrent(section);
            tree.NODE_SetMachineNumber(80121);
            int dormer = tree.NODE_CreateLogicalClient(section, "Gaube", new Matrix43W());
            tree.NODE_SetAsCurrent(dormer);
            tree.NODE_SetMachineNumber(80201);
            int style = tree.NODE_CreateLogicalClient(dormer, "Dachstil", new Matrix43W());
            RoofStyleW rs = new RoofStyleW();
            new DormersBaseParam { mdLenghtMeasure = 100, miPositionPoint = 1, mdGroundMeasure = 300, mdParapetHeight = 150, mdOpeningHeight = 270,
                mbPostCreate = true, miRadioPostUnderside = 1, mbSillCreate = true, mdSillOffset = 10, mdSillWidth = 12, mdSillHeight = 12, mbLintelCreate = true }.TransToRoofStyle(rs);
            tree.NODE_SetAsCurrent(style);
            // Copies each roof style attribute onto the style node, made current above, so that
            // GetValuesFromTree can read the dormer parameters back from the tree.
            for (int i = 0; i < rs.AttribsCnt(); i++)
                tree.NODE_AttribSet(rs.AttribGetName(i), rs.AttribGetVal(i), false);
            DormersBaseParam param = new DormersBaseParam();
            Assert.True(param.GetValuesFromTree(tree, style));

            NCTreeStructW timbers = new DormerTimbers(null, tree, param, rs, new Matrix43(tree.NODE_GetMatrix(section)), style, new MaterialDefaults()).CreateDormerTimbersTree();
            // Only the first node found with 80210 in the new tree is inserted under the dormer.
            tree.BOUGH_InsertNode(dormer, false, timbers, timbers.BOUGH_GetTreeIDArray(0, 80210, 80210).ItemVal(0));

            int[] posts = tree.BOUGH_GetTreeIDArray(dormer, 10121, 10121).mArray.ToArray();
            // Sorted so the order in which the tree returns the posts does not matter: 100 - 125 =
            // -25 and 100 + 125 = 225.
            Assert.Equal(new[] { -25.0, 225 }, posts.Select(p => tree.NODE_GetMatrix(p).Get41()).OrderBy(x => x));
            // 270 - 150 = 120, the opening height minus the parapet height.
            Assert.All(posts, p => Assert.Equal(120, tree.NODE_ParameterGet(p, "LX").dVal, 6));
            Assert.All(posts, p => Assert.Equal(300, tree.NODE_GetMatrix(p).Get42(), 6));
            int sill = tree.BOUGH_GetTreeIDArray(dormer, 10123, 10123).ItemVal(0);
            // 150 - 10 = 140, the parapet height minus the sill offset.
            Assert.Equal(140, tree.NODE_GetMatrix(sill).Get43(), 6);
            Assert.Equal(262, tree.NODE_ParameterGet(sill, "LX").dVal, 6);
            int lintel = tree.BOUGH_GetTreeIDArray(dormer, 10125, 10125).ItemVal(0);
            Assert.Equal(270, tree.NODE_GetMatrix(lintel).Get43(), 6);
            Assert.Equal(250, tree.NODE_ParameterGet(lintel, "LX").dVal, 6);
        }
    }
}
