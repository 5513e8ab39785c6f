/*
 * Builds single connectors straight from catalogue-style XML on the 12 x 16 beam of Model and
 * checks the logical parts and plates they produce. Create loads the connector class by name, runs
 * its Create method with the docking choice, and returns the resulting tree together with the part
 * ids. The tests then compare sizes, machine numbers, movements and plate outlines, all in cm,
 * against the mm values given in the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using BeaverDll.Common;
using BeaverRes;
using MCppLink;
using Xunit;

namespace TimberConnectionSystem.Tests
{
    public class ConnectSysTests
    {
        /// <summary>
        /// A spin choice with only its first flag set, shared by every docking in these tests.
        /// </summary>
        static readonly SpinInfo Spin0 = new SpinInfo(true, false, false, false);

        /// <summary>
        /// Builds the connector as the dialog does for a catalogue entry on a 12 x 16 beam and
        /// returns the tree it was built in with the ids of its logical parts.
        /// </summary>
        static NCTreeStructW Create(string connector, string data, DockingInfo dock, out List<int> ids)
        {
            int beam;
            NCTreeStructW tree = Model.Beam(12, 16, out beam);
            // The class is looked up by name in the dialog's assembly, so connector must name a
            // class in TimberConnectionSystem.ConnectSys.
            Type type = typeof(Dialog).Assembly.GetType("TimberConnectionSystem.ConnectSys." + connector);
            object conSys = Activator.CreateInstance(type, beam, new StringManager());
            XmlDocument doc = new XmlDocument();
            // The <BMF> wrapper makes the data element the first child of the document element,
            // and that child is what Create receives.
            doc.LoadXml("<BMF>" + data + "</BMF>");
            NCTreeStructW part = (NCTreeStructW)type.GetMethod("Create", new[] { typeof(XmlNode), typeof(NCTreeStructW), typeof(DockingInfo) })
                .Invoke(conSys, new object[] { doc.DocumentElement.FirstChild, tree, dock });
            // LogialPartIDs is read by reflection under that exact spelling, and each intObj is
            // unwrapped to its int.
            ids = ((intCollection)type.GetProperty("LogialPartIDs").GetValue(conSys)).Cast<intObj>().Select(i => i.mVal).ToList();
            return part;
        }

        static double[] Vec(XYZW v)
        {
            // Values are rounded to 6 places so computed coordinates compare exactly with the
            // expected literals.
            return new[] { Math.Round(v.GetX(), 6), Math.Round(v.GetY(), 6), Math.Round(v.GetZ(), 6) };
        }

        [Fact]
        public void PierFootsAtBothEndsAreBottomRodAndTopFromTheirParameters()
        {
            List<int> ids;
            DockingInfo dock = new DockingInfo(false, false, false, false, true, true, Spin0, new SideInfo(true, false, false, false));
            NCTreeStructW part = Create("PierFoot", "<data tu='100' bu='90' to='80' bo='70' ls='150' ds='24' dis='150' do='6' du='8' nr='7' />", dock, out ids);

            // Both ends are docked, and there is one logical part per end.
            Assert.Equal(2, ids.Count);
            // The size is bo x to x ls from the data, 70 x 80 x 150.
            Assert.Equal("70x80x150", part.NODE_AttribGet("Size", ids[0]));
            Assert.Equal(80601, part.NODE_GetMachineNumber(ids[1]));
            // centred on the axis under the beam start, and turned round at its end
            Assert.Equal(new[] { -5, -15.3, -4.5 }, Vec(part.NODE_MovementGet(ids[0], false)));
            // The end part differs from the start part only by -300 in Y, the beam length.
            Assert.Equal(new[] { -5, -315.3, -4.5 }, Vec(part.NODE_MovementGet(ids[1], false)));
            Assert.Equal(new[] { 180.0, 0, 90 }, Vec(part.NODE_MovementGet(ids[1], true)));

            List<int> plates = Model.Clients(part, ids[1]);
            Assert.Equal(3, plates.Count);
            // The bottom plate is tu x bu = 100 x 90 mm, or 10 x 9 cm, and du 8 mm gives its 0.8
            // cm thickness.
            Assert.Equal(new[] { 0, 0, 0, 9, 10, 9, 10, 0.0 }, Model.Points(part, plates[0]));
            Assert.Equal(0.8, part.PLATE_GetThickness(plates[0]), 6);
            // the rod: its centre and a circle of diameter ds, as long as ls
            PolygonW rod = part.PLATE_GetPolygon(plates[1]);
            // ds 24 mm gives a 2.4 cm circle, so the centre and the radius are both 1.2. ls 150 mm
            // gives the 15 cm length.
            Assert.Equal(new[] { 1.2, 1.2 }, new[] { rod.Item(0).X, rod.Item(0).Y });
            for (int i = 1; i < rod.Count; i++)
                Assert.Equal(1.2, Math.Sqrt(Math.Pow(rod.Item(i).X - 1.2, 2) + Math.Pow(rod.Item(i).Y - 1.2, 2)), 6);
            Assert.Equal(15, part.PLATE_GetThickness(plates[1]), 6);
            // The top plate is to x bo = 80 x 70 mm, and do 6 mm gives its 0.6 cm thickness.
            Assert.Equal(new[] { 0, 0, 0, 7, 8, 7, 8, 0.0 }, Model.Points(part, plates[2]));
            Assert.Equal(0.6, part.PLATE_GetThickness(plates[2]), 6);
        }

        [Fact]
        public void AnglesGoOnEachChosenSideWithAStiffenerOnlyWhenFlagged()
        {
            List<int> ids;
            SideInfo leftAndTop = new SideInfo(true, false, true, false);
            NCTreeStructW part = Create("Angle", "<data l1='70' l2='80' b='55' d='2' v='1' bv='3' nr='1' />",
                new DockingInfo(false, false, false, false, true, false, Spin0, leftAndTop), out ids);

            // There is one logical part for each of the two chosen sides.
            Assert.Equal(2, ids.Count);
            // The size is l1 x b = 70 x 55.
            Assert.Equal("70x55", part.NODE_AttribGet("Size", ids[1]));
            Assert.Equal(80603, part.NODE_GetMachineNumber(ids[1]));
            List<int> plates = Model.Clients(part, ids[0]);
            Assert.Equal(3, plates.Count);
            // The legs are b x l1 = 5.5 x 7 cm and b x l2 = 5.5 x 8 cm. The third plate is the
            // stiffener, present because v is 1.
            Assert.Equal(new[] { 0, 0, 5.5, 0, 5.5, 7, 0, 7 }, Model.Points(part, plates[0]));
            Assert.Equal(new[] { 0, 0, 5.5, 0, 5.5, 8, 0, 8 }, Model.Points(part, plates[1]));
            Assert.Equal(new[] { 0, 0, 6.4, 0, 0.4, 0.4, 0, 5.4 }, Model.Points(part, plates[2]));
            // d 2 mm gives the 0.2 cm legs, and bv 3 mm the 0.3 cm stiffener.
            Assert.Equal(new[] { 0.2, 0.2, 0.3 }, plates.Select(p => Math.Round(part.PLATE_GetThickness(p), 6)));

            // at the end only, without stiffener: moved back along the whole beam
            part = Create("Angle", "<data l1='70' l2='80' b='55' d='2' v='0' nr='1' />",
                new DockingInfo(false, false, false, false, false, true, Spin0, new SideInfo(true, false, false, false)), out ids);
            Assert.Single(ids);
            // With v 0 only the two legs remain.
            Assert.Equal(2, Model.Clients(part, ids[0]).Count);
            // -2.75 equals minus half of b, 5.5 cm, and -300 is the beam length.
            Assert.Equal(new[] { -2.75, -300, 6.2 }, Vec(part.NODE_MovementGet(ids[0], false)));
        }
    }
}
