using System;
using System.IO;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverLists.Bases;
using BeaverLists.CommonList;
using BeaverLists.DataSets;
using BeaverLists.Starting;
using MCppLink;
using Xunit;

namespace BeaverLists.Tests
{
    public class ListDefaultsTests
    {
        // the standard folder that the build fills beside the program: bin/Standard/ at the root
        private static readonly string Shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../bin/Standard")) + "/";

        static int Timber(NCTreeStructW tree, int bsec, string name, int machine, double y)
        {
            tree.NODE_SetAsCurrent(bsec);
            int id = tree.NODE_PlaceComponent(name, new XYZW(0, y, 0), new XYZW(400, y, 0), 0, 0, 0);
            tree.NODE_SetMachineNumber(machine);
            tree.NODE_ParameterSet("WY", 8);
            tree.NODE_ParameterSet("HZ", 16);
            tree.NODE_AttribSet("Material", "C24");
            return id;
        }

        // the shipped list defaults: the timber list finds its columns, and its rows are the
        // timber types of the selection filter, cut to the options' allowance and tolerance
        [Fact]
        public void TimberListTakesItsColumnsAndTypesFromTheShippedDefaults()
        {
            string oldPath = Globals.mStandardPath;
            try
            {
                Globals.mStandardPath = Shipped;

                // storey (80001) - build section (80002) - a rafter, a purlin and a part of no timber type
                var tree = new NCTreeStructW(true);
                tree.NODE_SetAsCurrent(0);
                int storey = tree.NODE_CreateLogicalClient("EG");
                tree.NODE_SetAsCurrent(storey);
                tree.NODE_SetMachineNumber(80001);
                int bsec = tree.NODE_CreateLogicalClient("BA 1");
                tree.NODE_SetAsCurrent(bsec);
                tree.NODE_SetMachineNumber(80002);
                int rafter = Timber(tree, bsec, "Sparren", 10006, 0);
                int purlin = Timber(tree, bsec, "Pfette", 10008, 100);
                Timber(tree, bsec, "Raum", 10504, 200);

                var tv = new TreeView();
                TreeNode sty = tv.Nodes.Add("EG");
                sty.Tag = storey;
                sty.Checked = true;
                TreeNode b1 = sty.Nodes.Add("BA 1");
                b1.Tag = bsec;
                b1.Checked = true;

                var proj = new ListProjekt(tree, null, null, false);
                Assert.True(proj.SetProjInfo(new ProjInfo(proj, eListTypes.carpenter, storey, bsec, -1, tv.Nodes, null, false)));

                // every column the timber list fills has its caption, width, visibility and unit
                var lpdo = new ListPrintingDefaultsObject(eListTypes.carpenter, proj.ProjDefaults.XmlMan);
                Assert.True(lpdo.AllCollectionsFilled);
                stringCollection keys = proj.ProjDefaults.XmlMan.GetColIndexerFromXmlByListType(eListTypes.carpenter);
                foreach (string col in Enum.GetNames(typeof(ListTimberColumnsIndex)))
                    Assert.True(keys.Contains(col), col);
                Assert.True(keys.Contains("PosNum"));

                long pos = 0;
                Timbers.TimberDataTable rows = new TableManager(proj).FillTimberSawList87New(ref pos, false, false, 0, 0);
                Assert.Equal(2, rows.Rows.Count);
                Timbers.TimberRow a = (Timbers.TimberRow)rows.Rows[0], b = (Timbers.TimberRow)rows.Rows[1];
                Assert.Equal(new[] { rafter, purlin }, new[] { a.TreeID, b.TreeID });
                // 400 + 5, rounded up to 410 cm
                Assert.Equal(4.1, a.Length, 6);
            }
            finally
            {
                Globals.mStandardPath = oldPath;
            }
        }
    }
}
