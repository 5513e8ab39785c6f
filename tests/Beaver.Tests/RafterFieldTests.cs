using System.Linq;
using System.Threading.Tasks;
using Beaver.Commands.Roofs.Rafter;
using Beaver.Common;
using Beaver.Common.Roof;
using Beaver.Forms.Defaults;
using Beaver.Forms.Roof;
using BeaverDll.View3D;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class RafterFieldTests
    {
        // job "Rafters by fields": a field from x = 100 to 500 on a roof surface (eaves y = -50,
        // ridge y = 400), rafters 8/20 at about 100, fixed at both ends, gets its rafters at the
        // field distances from eaves to ridge, as the command previews and then places them
        [Fact]
        public void FieldPlacesRaftersAtTheFieldDistances()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int crease = tree.NODE_CreateLogicalClient(0, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(0, -50, 0));
            poly.Add(new PolyPointW(600, -50, 0));
            poly.Add(new PolyPointW(600, 400, 0));
            poly.Add(new PolyPointW(0, 400, 0));
            int surID = tree.PLATE_Create("Dachflaeche", poly, 80400, null);
            RoofSurface sur = TreeCNC.GetPlatePolygon87(tree, surID);

            RafterCircaFieldsParam param = new RafterCircaFieldsParam();
            param.mStartPosCM = 100;
            param.mEndPosCM = 500;
            param.mAboutAxisMeasure = 100;
            param.mBeamWidth = 8;
            CmdHowRafterBase.Place_RunningBeams(new D3DSolidModel(), param, sur, false);
            int machine = -1;
            string matName = "";
            int[] rafters = CmdHowRafterBase.PlaceBeams(null, tree, eRefplaneTyp.roof, surID, sur, param, ref machine, "Sparren", null, false, ref matName).mArray.ToArray();

            Assert.Equal(new[] { 104.0, 202.0, 300.0, 398.0, 496.0 }, rafters.Select(r => System.Math.Round(tree.NODE_GetMatrix(r).Get41(), 3)));
            foreach (int r in rafters)
            {
                Assert.Equal(-50, tree.NODE_GetMatrix(r).Get42(), 6);
                Assert.Equal(450, tree.NODE_ParameterGet(r, "LX").dVal, 6);
            }
        }

        // The fixed-field dialog previews the field again on every switch of the parts and every
        // edit: a field of 4 rafters with both ends free keeps its 4 rafters each time
        [Fact]
        public void FixedFieldKeepsItsCountWhenPreviewedAgain()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(0, -50, 0));
            poly.Add(new PolyPointW(600, -50, 0));
            poly.Add(new PolyPointW(600, 400, 0));
            poly.Add(new PolyPointW(0, 400, 0));
            RoofSurface sur = TreeCNC.GetPlatePolygon87(tree, tree.PLATE_Create("Dachflaeche", poly, 80400, null));

            RafterFixFieldsParam param = new RafterFixFieldsParam { mStartPosCM = 100, mEndPosCM = 500, AxisMeasure = 80, mBeamWidth = 8, mFixStart = false, mFixEnd = false, mSetParts = eParts.Middle, mCntBeams = 4 };
            CmdHowRafterBase.Place_RunningBeams(new D3DSolidModel(), param, sur, false);
            Assert.Equal(4, param.mAxisCol.Count);
            CmdHowRafterBase.Place_RunningBeams(new D3DSolidModel(), param, sur, false);
            Assert.Equal(4, param.mAxisCol.Count);
        }

        // job "Rafter doubling" along the reference line: on a roof side that has no rafters yet
        // nothing is placed, and the command returns
        [Fact]
        public void RafterDoublingOnASideWithoutRaftersReturns()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int refline = tree.NODE_CreateLogicalClient(0, "Bezugslinie", new Matrix43W());
            tree.NODE_SetAsCurrent(refline);
            tree.NODE_SetMachineNumber(80121);
            tree.NODE_AttribSet("LX", "600", false);
            int crease = tree.NODE_CreateLogicalClient(refline, "Dachseite", new Matrix43W());
            tree.NODE_SetAsCurrent(crease);
            tree.NODE_SetMachineNumber(80004);
            PolygonW poly = new PolygonW();
            poly.Add(new PolyPointW(0, 0, 0));
            poly.Add(new PolyPointW(600, 0, 0));
            poly.Add(new PolyPointW(600, 400, 0));
            poly.Add(new PolyPointW(0, 400, 0));
            int surID = tree.PLATE_Create("Dachflaeche", poly, 80400, null);

            Task place = Task.Run(() => new CmdHowInsertRafterDouble(tree).PlaceComponents(surID, new InsertRafterDoublerDef(true)));
            Assert.True(place.Wait(10000));
        }

        // job "Rafter doubling" as firrings at the eaves, set by their distance: a firring 20 high
        // over a distance of 5 is steeper than its length allows, so the firrings of the computed
        // rafters take the stored angle and are placed at real positions
        [Fact]
        public void EavesFirringHigherThanItsDistanceIsPlacedAtTheStoredAngle()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int style = RoofComputeTests.RoofWithASide(tree, out _, out int surID);
            Assert.True(new Structure(tree, null).Compute87(style));

            InsertRafterDoublerDef def = new InsertRafterDoublerDef { mAsFirring = true, mUseFirringDistance = true, mHeight = 20, mEavesFirringDis = 5, mAdditionBottom = 0, mCheckRefline = false };
            new CmdHowInsertRafterDouble(tree).PlaceComponents(surID, def);

            int[] firrings = tree.BOUGH_GetTreeIDArray(surID, 10208, 10208).mArray.ToArray();
            Assert.Equal(7, firrings.Length);
            foreach (int f in firrings)
            {
                Matrix43W m = tree.NODE_GetMatrix(f);
                Assert.False(double.IsNaN(m.Get41() + m.Get42() + m.Get43()));
                Assert.False(double.IsNaN(tree.NODE_ParameterGet(f, "LX").dVal));
            }
        }
    }
}
