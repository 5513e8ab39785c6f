/*
 * Tests the connector dialog without showing it. Model builds the beam tree the program would hand
 * over and loads the shipped HardwareJoints.xml catalogue. The tests drive the dialog through its
 * private load, selection and OK handlers and its private check boxes, using reflection. One test
 * places a hanger and checks the new node and its plates, one checks which catalogue entries
 * XMLManager offers for a beam size, and one checks how the end, side and reference options
 * constrain each other and fill mDockingInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverRes;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using Xunit;

namespace TimberConnectionSystem.Tests
{
    /// <summary>
    /// The model the program hands the dialog: a storey (80002) holding a 300 long beam of
    /// width Wy and height Hz, and the catalogue shipped beside the program.
    /// </summary>
    static class Model
    {
        public static NCTreeStructW Beam(double wy, double hz, out int beam)
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            // The node calls act on the current node. So the root is made current before the
            // storey is created, and the storey is made current before its machine number is set.
            tree.NODE_SetAsCurrent(0);
            int storey = tree.NODE_CreateLogicalClient("Storey");
            tree.NODE_SetAsCurrent(storey);
            tree.NODE_SetMachineNumber(80002);
            tree.NODE_SelectComponent("Balken");
            // The beam runs 300 along X from the origin with the given width and height. The same
            // two values are then set as the Wy and Hz parameters.
            beam = tree.NODE_PlaceComponent("Balken", new XYZW(0, 0, 0), new XYZW(300, 0, 0), 0, wy, hz);
            tree.NODE_ParameterSet("Wy", wy);
            tree.NODE_ParameterSet("Hz", hz);
            return tree;
        }

        /// <summary>
        /// Read takes the catalogue from the program's folder, which is the test host's here, so
        /// the root of the shipped file is handed in directly.
        /// </summary>
        public static XMLManager Catalogue()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HardwareJoints.xml"));
            XMLManager xman = new XMLManager();
            // The private mRoot field takes the file's root element directly, so no reading step
            // on xman is needed.
            typeof(XMLManager).GetField("mRoot", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(xman, doc.SelectSingleNode("root"));
            return xman;
        }

        public static List<int> Clients(NCTreeStructW tree, int id)
        {
            // The widest int bounds are passed so the range does not narrow the result. The tests
            // index plates by the returned order.
            return tree.NODE_GetClientIDs(id, int.MinValue, int.MaxValue).mArray.ToList();
        }

        public static double[] Points(NCTreeStructW tree, int plate)
        {
            PolygonW poly = tree.PLATE_GetPolygon(plate);
            List<double> xy = new List<double>();
            // Each point becomes an x, y pair rounded to 6 places, and Z is left out.
            for (int i = 0; i < poly.Count; i++) { xy.Add(Math.Round(poly.Item(i).X, 6)); xy.Add(Math.Round(poly.Item(i).Y, 6)); }
            return xy.ToArray();
        }
    }

    public class DialogTests
    {
        static T Field<T>(Dialog dlg, string name)
        {
            return (T)typeof(Dialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
        }

        static void Call(Dialog dlg, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException for an overloaded name, so
            // only handlers defined once can be called this way.
            typeof(Dialog).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, args);
        }

        static Dialog Open(NCTreeStructW tree, int beam, D3DSolidModel model)
        {
            Dialog dlg = new Dialog();
            // The members are set first, and Dialog_Load is then raised by hand with the dialog as
            // sender, because the form is never shown.
            dlg.setDlgMembers(tree, beam, model.boxCollection, model, new StringManager());
            Call(dlg, "Dialog_Load", dlg, EventArgs.Empty);
            return dlg;
        }

        [Fact]
        public void PlacesAJoistHangerSizedFromTheCatalogueAtTheBeamStart()
        {
            int beam;
            NCTreeStructW tree = Model.Beam(12, 16, out beam);
            D3DSolidModel model = new D3DSolidModel();
            using (Dialog dlg = Open(tree, beam, model))
            {
                XMLManager xman = Model.Catalogue();
                // The shipped catalogue replaces whatever mXMan the load step set, so the entries
                // come from that file.
                typeof(Dialog).GetField("mXMan", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dlg, xman);
                // 12 and 16 are the beam's width and height, and the first group holds the joist
                // hangers.
                Node hangers = (Node)xman.XmlToTreeNode(dlg.StrMan, 12, 16, false).Nodes[0];
                Node nr4 = (Node)hangers.Nodes.Cast<Node>().Single(n => n.Text == "120 x 160 Nr: 4");
                // Selecting the leaf and then pressing OK makes the dialog create exactly one new
                // part.
                Call(dlg, "tree_AfterNodeSelect", dlg, new AdvTreeNodeEventArgs(nr4));
                Call(dlg, "btnOK_Click", dlg, EventArgs.Empty);

                Assert.Single(dlg.NewIds.Cast<intObj>());
                int hanger = dlg.NewIds[0].mVal;
                // The hanger gets the same parent as the beam's parent at level 1.
                Assert.Equal(tree.NODE_GetParentID(beam, 1), tree.NODE_GetParentID(hanger));
                Assert.Equal(80602, tree.NODE_GetMachineNumber(hanger));
                // The size comes from the selected 120 x 160 mm entry, which matches the 12 x 16
                // cm beam.
                Assert.Equal("120x160", tree.NODE_AttribGet("Size", hanger));
                Assert.Equal("4", tree.NODE_AttribGet("Nr", hanger));
                Assert.Equal("BMF", tree.NODE_AttribGet("Manufacturer", hanger));
                // centred on the beam width at its start
                XYZW move = tree.NODE_MovementGet(hanger, false);
                // Z -6 is minus half of the 12 cm width.
                Assert.Equal(new[] { 0.0, 0.0, -6.0 }, new[] { move.GetX(), move.GetY(), move.GetZ() });

                // side, bottom, side, flange, flange, all 2 mm steel
                List<int> plates = Model.Clients(tree, hanger);
                Assert.Equal(5, plates.Count);
                Assert.All(plates, p => Assert.Equal(0.2, tree.PLATE_GetThickness(p), 6));
                // The side plate reaches the beam height of 16, the bottom plate spans the 12 cm
                // beam width over 4 cm, and the flange is 4 x 16.
                Assert.Equal(new[] { 0, 0, 4, 0, 2, 2, 2, 16, 0, 16.0 }, Model.Points(tree, plates[0]));
                Assert.Equal(new[] { 0, 0, 4, 0, 4, 12, 0, 12.0 }, Model.Points(tree, plates[1]));
                Assert.Equal(new[] { 0, 0, 4, 0, 4, 16, 0, 16.0 }, Model.Points(tree, plates[3]));
            }
        }

        [Fact]
        public void CatalogueOffersHangersOfTheBeamSizeAndAnglesNotWiderThanIt()
        {
            XMLManager xman = Model.Catalogue();
            StringManager strMan = new StringManager();
            Func<Node, int, string[]> leaves = (root, i) => root.Nodes[i].Nodes.Cast<Node>().Select(n => n.Text).ToArray();

            // For a 6 x 8 beam, groups 0, 1 and 2 each list two entries, in catalogue order.
            Node small = xman.XmlToTreeNode(strMan, 6, 8, false);
            Assert.Equal(new[] { "60 x 100 Nr: 1", "80 x 120 Nr: 2" }, leaves(small, 0));
            Assert.Equal(new[] { "80 x 80 x 150 Nr: 1", "100 x 100 x 200 Nr: 2" }, leaves(small, 1));
            Assert.Equal(new[] { "55 x 70 Nr: 1", "65 x 90 Nr: 2" }, leaves(small, 2));
            // the leaf keeps its place in the catalogue for the data lookup
            Assert.Equal(1, small.Nodes[2].Nodes[1].Tag);
            // Index 1 finds the second angle in the catalogue, whose nr attribute is 2, matching
            // the leaf text 'Nr: 2'.
            Assert.Equal("2", xman.GetAttributValueByName(xman.GetDataNode(strMan.FindStringByKey("Angles"), "BMF", 1, strMan), "nr"));

            // no hanger fits 13 x 17, so all of them are offered
            Assert.Equal(6, xman.XmlToTreeNode(strMan, 13, 17, false).Nodes[0].Nodes.Count);
            // With the last argument true, the angle group for the same 6 x 8 beam grows from two
            // entries to three.
            Assert.Equal(3, xman.XmlToTreeNode(strMan, 6, 8, true).Nodes[2].Nodes.Count);
            // Text with a unit is not read as a number, and -99 comes back instead.
            Assert.Equal(-99, xman.StringToDouble("12 cm"));
        }

        [Fact]
        public void OptionsKeepOneEndAndOneSideAndExcludeOppositeReferences()
        {
            int beam;
            NCTreeStructW tree = Model.Beam(12, 16, out beam);
            using (Dialog dlg = Open(tree, beam, new D3DSolidModel()))
            {
                // Begin is checked on load, and clearing it leaves end checked.
                CheckBoxX begin = Field<CheckBoxX>(dlg, "checkBoxBegin"), end = Field<CheckBoxX>(dlg, "checkBoxEnd");
                Assert.True(begin.Checked);
                begin.Checked = false;
                Assert.True(end.Checked);

                CheckBoxX leftSide = Field<CheckBoxX>(dlg, "checkBoxleftSide");
                leftSide.Checked = true;
                // Clearing leftSide right after checking it is refused, so it stays checked.
                leftSide.Checked = false;
                Assert.True(leftSide.Checked);

                CheckBoxX left = Field<CheckBoxX>(dlg, "checkBoxLeft"), right = Field<CheckBoxX>(dlg, "checkBoxRight");
                CheckBoxX top = Field<CheckBoxX>(dlg, "checkBoxTop"), bottom = Field<CheckBoxX>(dlg, "checkBoxBottom");
                left.Checked = true;
                top.Checked = true;
                // Checking right clears left, and checking bottom clears top, so each pair of
                // opposite references excludes the other.
                right.Checked = true;
                bottom.Checked = true;
                Assert.False(left.Checked);
                Assert.False(top.Checked);

                DockingInfo dock = Field<DockingInfo>(dlg, "mDockingInfo");
                // mDockingInfo follows the boxes: right and bottom are set, left and top are
                // cleared, and only the end is chosen.
                Assert.Equal(new[] { false, true, false, true, false, true }, new[] { dock.left, dock.right, dock.top, dock.bottom, dock.start, dock.end });
                // The first spin flag and the left side flag are set as well.
                Assert.True(dock.spinInfo.s0 && dock.sideInfo.left);
            }
        }
    }
}
