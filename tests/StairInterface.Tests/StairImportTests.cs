/*
 * Drives the stair plugin's import through its non-public reader methods and checks what they
 * build. One test feeds a step block as in-memory text to ReadStufe and inspects the plate it
 * leaves in the tree. The other calls GetPoint twice on one reader and then reads the plugin's
 * mLine field, so it checks a point read and the line the read stops on together.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BeaverDll.Common;
using MCppLink;
using Xunit;

namespace StairInterface.Tests
{
    public class StairImportTests
    {
        /// <summary>
        /// Takes the first non-public instance method of Plugin that matches both the name and the
        /// argument count, without checking argument types. It returns the invoked method's result,
        /// which is null for a void method.
        /// </summary>
        private static object Call(Plugin plugin, string name, params object[] args)
        {
            MethodInfo method = typeof(Plugin).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(plugin, args);
        }

        private static StreamReader Export(string text)
        {
            // The test exports are plain ASCII text, so ASCII bytes carry them unchanged into the
            // reader.
            return new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        }

        /// <summary>
        /// A step block of the designer's 3D export (bottom and top point of each corner, in mm)
        /// becomes a step plate: 4 thick, with the tread outline in place, in cm.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void StepBlockBecomesPlateWithTreadAndThickness(bool clockwise)
        {
            // The tread is 1000 x 300 mm. Reversing the corner order checks that the winding of
            // the export does not change the plate.
            int[][] corners = { new[] { 0, 0 }, new[] { 1000, 0 }, new[] { 1000, 300 }, new[] { 0, 300 } };
            if (clockwise)
            {
                corners = corners.Reverse().ToArray();
            }
            StringBuilder text = new StringBuilder();
            foreach (int[] c in corners)
            {
                // Each corner gets a bottom point at Z 2000 and a top point at Z 2040, so the
                // block is 40 mm, or 4 cm, thick.
                text.Append("X;" + c[0] + ";\nY;" + c[1] + ";\nZ;2000;\n");
                text.Append("X;" + c[0] + ";\nY;" + c[1] + ";\nZ;2040;\n");
            }
            // This header line is no number, so it ends the point block.
            text.Append("Typ=2;\n");

            Plugin plugin = new Plugin();
            NCTreeStructW tree = new NCTreeStructW();
            using (StreamReader sr = Export(text.ToString()))
            {
                Call(plugin, "ReadStufe", sr, tree, "Stufe1", false);
            }

            longArrayW steps = tree.BOUGH_GetTreeIDArray(0, 10512, 10512);
            Assert.Equal(1, steps.Count);
            int stepID = steps.ItemVal(0);
            Assert.Equal(4.0, tree.PLATE_GetThickness(stepID), 6);
            PolygonW surface = tree.PLATE_GetSurface(stepID);
            // 100 cm x 30 cm = 3000.
            Assert.Equal(3000.0, surface.ComputeArea(), 3);
            List<string> outline = new List<string>();
            for (int i = 0; i < surface.Count; i++)
            {
                outline.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###}",
                    surface.Item(i).X, surface.Item(i).Y, surface.Item(i).Z));
            }
            // Sorting is needed because the outline's start corner and direction are not fixed.
            // The invariant 0.### format drops rounding noise so the exact strings can be
            // compared.
            outline.Sort();
            // Z 202 lies halfway between the 200 cm bottom and the 204 cm top.
            Assert.Equal(new[] { "0 0 202", "0 30 202", "100 0 202", "100 30 202" }, outline);
        }

        /// <summary>
        /// Each coordinate is the value after the ';', read with '.' or ',' in any culture and
        /// scaled from mm to cm; a line that is no number ends the block and stays for the next
        /// type header.
        /// </summary>
        [Fact]
        public void PointLinesAreReadInAnyCultureAndEndAtTheNextHeader()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            try
            {
                // German culture makes ',' the decimal separator, so the '.' in the X line checks
                // that parsing does not follow the current culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Plugin plugin = new Plugin();
                using (StreamReader sr = Export("X;1250.5;\nY;-30,5;\nZ;0;\nTyp=13;\n"))
                {
                    VecXYZ pt = (VecXYZ)Call(plugin, "GetPoint", sr);
                    // 1250.5 mm / 10 = 125.05 cm, and the Y line's -30,5 gives -3.05.
                    Assert.Equal(125.05, pt.X, 4);
                    Assert.Equal(-3.05, pt.Y, 4);
                    Assert.Equal(0.0, pt.Z, 4);
                    // The header line is no number, so the second call returns null instead of a
                    // point.
                    Assert.Null(Call(plugin, "GetPoint", sr));
                }
                FieldInfo line = typeof(Plugin).GetField("mLine", BindingFlags.Instance | BindingFlags.NonPublic);
                // The header is kept in mLine without its trailing ';', ready for the next block's
                // type check.
                Assert.Equal("Typ=13", line.GetValue(plugin));
            }
            finally
            {
                // Restores the thread's culture so later tests on this thread do not run in
                // German.
                Thread.CurrentThread.CurrentCulture = old;
            }
        }
    }
}
