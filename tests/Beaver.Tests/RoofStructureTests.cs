/*
 * A single test places one rafter on a roof side through the rafter command's placement routine
 * and checks the machining that the side's attributes put on it. The placed rafter's client nodes
 * are found by their TypName and their parameters compared.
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
    public class RoofStructureTests
    {
        // job "Place rafters": a rafter placed on a roof side gets the side's head profile at its
        // eaves end and its eaves cladding, 60 long from the eaves (overhang 50)
        [Fact]
        public void PlacedRafterGetsHeadProfileAndEavesCladding()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int partial = tree.NODE_CreateLogicalClient(0, "Satteldach", new Matrix43W());
            tree.NODE_SetAsCurrent(partial);
            tree.NODE_SetMachineNumber(80111);
            int crease = tree.NODE_CreateLogicalClient(partial, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            // The overhang, head profile and cladding strings drive the asserts below: the
            // cladding's 60 and 2 come back as its L and T.
            tree.NODE_AttribSet(RoofCreaseW.SEavesAbout(), "50", false);
            tree.NODE_AttribSet(RoofCreaseW.SProfilString(), "0;10;30;0", false);
            tree.NODE_AttribSet(RoofCreaseW.SEavesCladdingString(), "1;60;2", false);
            PolygonW sur = new PolygonW();
            sur.Add(new PolyPointW(0, -50, 0));
            sur.Add(new PolyPointW(600, -50, 0));
            sur.Add(new PolyPointW(600, 400, 0));
            sur.Add(new PolyPointW(0, 400, 0));
            int surID = tree.PLATE_Create("Dachflaeche", sur, 80400, null);

            FieldSeperateParam param = new FieldSeperateParam();
            param.mAxisCol = new EqRayCollection();
            // One axis at x = 100 from eaves (y = -50) to ridge (y = 400), so exactly one rafter
            // is expected.
            param.mAxisCol.Add(new EqRay(new VecXYZ(100, -50, 0), new VecXYZ(100, 400, 0)));
            int machine = -1;
            string matName = "";
            longArrayW ids = CmdHowRafterBase.PlaceBeams(null, tree, eRefplaneTyp.roof, surID, null, param, ref machine, "Sparren", null, false, ref matName);

            Assert.Equal(1, ids.Count);
            int rafter = ids.ItemVal(0);
            // The rafter must land under the roof side: its nearest ancestor with machine 80004 is
            // the crease.
            Assert.Equal(crease, tree.NODE_FindParent(rafter, 80004));
            // Single fails if the rafter has no saw cut of this TypName or more than one.
            int cut = tree.NODE_GetClientIDs(rafter, int.MinValue, int.MaxValue).mArray.Single(c => tree.NODE_AttribGet("TypName", c) == "CNC_Saegeschnitt_0");
            Assert.Equal(1, tree.NODE_ParameterGet(cut, "RL").dVal);
            int clad = tree.NODE_GetClientIDs(rafter, int.MinValue, int.MaxValue).mArray.Single(c => tree.NODE_AttribGet("TypName", c) == "CNC_Traufschalung");
            Assert.Equal(60, tree.NODE_ParameterGet(clad, "L").dVal, 6);
            Assert.Equal(2, tree.NODE_ParameterGet(clad, "T").dVal, 6);
        }
    }
}
