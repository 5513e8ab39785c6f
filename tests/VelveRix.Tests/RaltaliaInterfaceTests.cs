/*
 * Checks that RaltaliaInterface raises its three placement events for handlers attached through
 * its IPlugin view, passing each argument through. It also checks that triggering with nothing
 * attached throws nothing.
 */
using System.Collections.Generic;
using Xunit;

namespace VelveRix.Tests
{
    public class RaltaliaInterfaceTests
    {
        [Fact]
        public void HostHandlersAttachedThroughIPluginGetEachPlacement()
        {
            RaltaliaInterface plugin = new RaltaliaInterface();
            IPlugin ipi = plugin;
            List<string> calls = new List<string>();
            // Each handler records its arguments as text, and string concatenation formats bools
            // as True or False, which the expected strings rely on.
            ipi.PlaceApertureSection += (tree, aperID, logID, isNew, para, l, r, b, t) => calls.Add("section " + aperID + " " + logID + " " + isNew + " " + l + " " + r + " " + b + " " + t);
            ipi.PlaceApertureSections += (tree, layerID, isNew, para) => calls.Add("sections " + layerID + " " + isNew);
            ipi.PlaceApertureSlideways += (tree, aperID, layerID, isNew, para, l, r, b, t) => calls.Add("slideways " + aperID + " " + layerID + " " + isNew + " " + l + " " + r + " " + b + " " + t);

            plugin.Trigger_PlaceApertureSection(null, 7, 3, true, null, 1, 2, 3, 4);
            plugin.Trigger_PlaceApertureSections(null, 5, false, null);
            plugin.Trigger_PlaceApertureSlideways(null, 8, 6, false, null, 5, 6, 7, 8);

            // Assert.Equal compares the sequences element by element, so the order of the three
            // triggers is checked as well.
            Assert.Equal(new[] { "section 7 3 True 1 2 3 4", "sections 5 False", "slideways 8 6 False 5 6 7 8" }, calls);
        }

        [Fact]
        public void TriggersWithoutHostHandlersDoNothing()
        {
            RaltaliaInterface plugin = new RaltaliaInterface();
            // This test has no assertion and passes as long as none of the three triggers throws.
            plugin.Trigger_PlaceApertureSection(null, 7, 3, true, null, 1, 2, 3, 4);
            plugin.Trigger_PlaceApertureSections(null, 5, false, null);
            plugin.Trigger_PlaceApertureSlideways(null, 8, 6, false, null, 5, 6, 7, 8);
        }
    }
}
