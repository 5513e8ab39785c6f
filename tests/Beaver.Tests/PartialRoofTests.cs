using Beaver.Common.Roof;
using BeaverDll.Common;
using MCppLink;
using MCppRoof;
using Xunit;

namespace Beaver.Tests
{
    public class PartialRoofTests
    {
        // job "add partial" of the partials dialog (not computed): the roof style is rebuilt from
        // the kernel's style in place, keeping its free roof number and the partials node the
        // dialog lists (the partial itself is the roof kernel's, which the stand-in does not lay)
        [Fact]
        public void AddedPartialRebuildsRoofStyleWithPartialsNode()
        {
            NCTreeStructW tree = new NCTreeStructW(true);
            int style = tree.NODE_CreateLogicalClient(0, "Dach", new Matrix43W());
            tree.NODE_SetAsCurrent(style);
            tree.NODE_SetMachineNumber(80102);
            RoofPartialBase main = new RoofPartialBase(tree, new BeaverRes.StringManager(),
                new EqRay(true, 0, 0, 0, 0, 500, 0), new EqRay(true, 800, 500, 0, 800, 0, 0));

            Assert.True(main.SetPartialRoof(ePartialTyp.MAIN, new RoofStyleW(), false));
            longArrayW styles = tree.BOUGH_GetTreeIDArray(0, 80101, 80102);
            Assert.Equal(1, styles.Count);
            Assert.Equal(80102, tree.NODE_GetMachineNumber(styles.ItemVal(0)));
            Assert.Equal(1, tree.NODE_GetClientIDs(styles.ItemVal(0), 80109, 80109).Count);
        }
    }
}
