/*
 * Tests of the export plug-in. The first runs a whole export through a host plug-in manager on a
 * tree of storey, building section, roof face and roof window. It answers the modal options dialog
 * from an idle handler, then checks the project read from the model, the written file and the
 * highlight calls. The others call private attribute builders of BaseTimber through reflection and
 * check the computed areas, perimeter and volume. The helpers read private fields and the single
 * double attribute with a given name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using ObnoRex.Forms;
using VelveRix;
using Xunit;

namespace ObnoRex.Tests
{
    public class ObnoRexTests
    {
        static T Field<T>(object obj, string name)
        {
            // A field name that does not exist makes GetField return null, and GetValue then
            // throws.
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        static PolygonW Rect(double x, double y, double w, double h)
        {
            PolygonW poly = new PolygonW();
            // Corners run counterclockwise. Rect(0, 0, 400, 250) spans 400 by 250 units, which the
            // tests treat as 4 m by 2.5 m.
            poly.Add(new PolyPointW(x, y, 0, 0));
            poly.Add(new PolyPointW(x + w, y, 0, 0));
            poly.Add(new PolyPointW(x + w, y + h, 0, 0));
            poly.Add(new PolyPointW(x, y + h, 0, 0));
            return poly;
        }

        static int Plate(NCTreeStructW tree, int parent, string name, PolygonW poly, int machine)
        {
            // The parent is made current first because PLATE_Create places the new plate under the
            // current node.
            tree.NODE_SetAsCurrent(parent);
            return tree.PLATE_Create(name, poly, machine, 2.4, new Matrix43W());
        }

        static double Value(BaseTimber t, string name)
        {
            // Single throws unless exactly one attribute carries the name.
            return ((TheAttributeDouble)t.mAttribs.Single(a => a.Name == name)).Value;
        }

        [Fact]
        public void ExportReadsTheRoofFacesOfTheModelAndWritesTheProjectFileChosenInTheOptions()
        {
            var host = new Beaver.Intern.Plugin.PluginManager(new Beaver.MDIParent(null));
            string dir = Path.Combine(Path.GetTempPath(), "obno" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "XmlFiles"));
            // The standard path is pointed at the temporary folder that holds the XmlFiles
            // subfolder made above.
            Globals.mStandardPath = dir + Path.DirectorySeparatorChar;
            string outFile = Path.Combine(dir, "Haus.xml");

            NCTreeStructW tree = host.getNCTreeStruct;
            tree.NODE_SetAsCurrent(0);
            int storey = tree.NODE_CreateLogicalClient("EG");
            tree.NODE_SetMachineNumber(storey, 80001);
            tree.NODE_SetAsCurrent(storey);
            int section = tree.NODE_CreateLogicalClient("Haus");
            tree.NODE_SetMachineNumber(section, 80002);
            int face = Plate(tree, section, "Dach Süd", Rect(0, 0, 400, 250), 80400);
            // The window is a client of the roof face, so its area is subtracted from the face's
            // net area.
            Plate(tree, face, "Dachfenster", Rect(200, 50, 150, 150), 80451);

            List<List<int>> highlights = new List<List<int>>();
            // Every highlight call the plug-in makes is recorded here.
            host.HighlightTimbers = ids => highlights.Add(ids);

            Plugin plugin = new Plugin();
            plugin.Raltalia = host;
            Project shown = null;
            EventHandler onIdle = null;
            // Click_OutputXml opens the options dialog modally and blocks. This handler runs on
            // the next idle while the dialog is open and unsubscribes itself at once, so it acts
            // only once. It captures the project, types the output path, presses OK, and closes
            // the dialog if OK left it open.
            onIdle = (s, e) =>
            {
                OptionsDlg dlg = Application.OpenForms.OfType<OptionsDlg>().FirstOrDefault();
                if (dlg == null) return;
                Application.Idle -= onIdle;
                shown = Field<Project>(dlg, "mProject");
                Field<TextBox>(dlg, "txtFile").Text = outFile;
                Field<Button>(dlg, "btnOk").PerformClick();
                if (dlg.Visible) dlg.Close();
            };
            Application.Idle += onIdle;
            try
            {
                plugin.Click_OutputXml(null, EventArgs.Empty);
            }
            finally
            {
                // This also unsubscribes when the dialog never appeared.
                Application.Idle -= onIdle;
            }

            Assert.NotNull(shown);
            Assert.Equal(host.getPath().GetFileName(), shown.Name);
            Storey st = Assert.Single(shown.mBuild.mStoreys);
            Assert.Equal("EG", st.Name);
            BuildSection bs = Assert.Single(st.mBuildSecs);
            Assert.Equal("Haus", bs.Name);
            BaseTimber roof = bs.mTims.Single(t => t.ID == face);
            Assert.Equal(plugin.mResMan.GetString("Dachflaeche"), roof.Material);
            // 4 m x 2.5 m less the roof window of 1.5 m x 1.5 m
            string faceName = plugin.mResMan.GetString("gesamtdachflaeche");
            // 400 by 250 cm is 10 m² gross, and subtracting the 150 by 150 cm window (2.25 m²)
            // gives 7.75 m² net.
            Assert.Equal(10.0, Value(roof, plugin.mResMan.GetString("Brutto") + faceName), 6);
            Assert.Equal(7.75, Value(roof, plugin.mResMan.GetString("Netto") + faceName), 6);

            Assert.True(new FileInfo(outFile).Length > 0);
            // after the export the highlight is cleared
            Assert.Empty(Assert.Single(highlights));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NetAreaSubtractsOnlyOpeningsOfAtLeastTheMinimumAreaAndAddsThePercentage()
        {
            Plugin plugin = new Plugin();
            PolygonArrayW holes = new PolygonArrayW();
            holes.Add(Rect(20, 20, 100, 100));   // 1 m², below the minimum of 2 m²
            holes.Add(Rect(200, 50, 150, 150));  // 2.25 m²
            BaseTimber layer = new BaseTimber();
            // The 2.0 is the minimum opening area in m².
            typeof(BaseTimber).GetMethod("CreateAttributesPolygon", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(layer, new object[] { 10.0, 2.0, Rect(0, 0, 400, 250), holes, null, null, "Wand", plugin, 10.0 });

            // 10 m² gross, 7.75 m² net, each with 10 % added; the perimeter is 13 m
            Assert.Equal(11.0, Value(layer, plugin.mResMan.GetString("Brutto") + "Wand"), 6);
            // Only the 2.25 m² opening is subtracted: 10 − 2.25 = 7.75, and 7.75 × 1.1 = 8.525.
            Assert.Equal(8.525, Value(layer, plugin.mResMan.GetString("Netto") + "Wand"), 6);
            // The perimeter is 2 × (4 + 2.5) = 13 m and gets no percentage.
            Assert.Equal(13.0, Value(layer, plugin.mResMan.GetString("Umfang") + "Wand"), 6);
        }

        [Fact]
        public void PlateVolumeIsTheAreaTimesTheThickness()
        {
            Plugin plugin = new Plugin();
            BaseTimber plate = new BaseTimber();
            typeof(BaseTimber).GetMethod("CreateAttributesTimberPlate", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(plate, new object[] { 0.02, 1.0, 2.0, null, null, plugin });

            // a plate 2 m long, 1 m high and 0.02 m thick
            Assert.Equal(2.0, Value(plate, plugin.mResMan.GetString("PlattFl")), 6);
            // 1 m × 2 m = 2 m², and 2 m² × 0.02 m = 0.04 m³.
            Assert.Equal(0.04, Value(plate, plugin.mResMan.GetString("PlattVol")), 6);
        }
    }
}
