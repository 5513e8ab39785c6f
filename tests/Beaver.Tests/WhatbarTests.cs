using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Beaver.Tests
{
    public class WhatbarTests
    {
        [Fact]
        public void WhatbarSwitchReturnsAndTheAuxLineBarHoldsItsButtons()
        {
            MDIParent mdi = Top2D.Open();
            // The aux-line entry switches the what-bar: the bar is put at its place and shows the
            // guide-line buttons (made without a handler, clicked through the bar's own).
            mdi.menuItemAuxDist.PerformClick();
            Assert.True(mdi.whatToolbar.Items.Count > 2);
            // Its command shows the how-bar in the left site: its first button lies within the site.
            Assert.True(mdi.howToolbar.Visible && mdi.howToolbar.Parent.ClientRectangle.Contains(mdi.howToolbar.Parent.RectangleToClient(mdi.howToolbar.RectangleToScreen(mdi.howToolbar.Items[0].DisplayRectangle))));
            Point at = mdi.whatToolbar.Location;
            // The site's layout leaves the placed bar where it is, instead of moving it back and
            // forth with the bar's own handler.
            int moves = 0;
            mdi.whatToolbar.LocationChanged += (s, e) => moves++;
            mdi.whatToolbar.Parent.ResumeLayout(true);
            Application.DoEvents();
            Assert.InRange(moves, 0, 1);
            Assert.Equal(at, mdi.whatToolbar.Location);
            // A second switch, to the move command, returns too.
            mdi.menuItemMove.PerformClick();
            Assert.True(mdi.whatToolbar.Items.Count > 0);
            mdi.Close();
        }

        // Each switch gives the form's one what-bar and tooltip a new content; the roof content
        // (without the roof modules it holds no buttons, so nothing keeps it) is collected after
        // the switch to the move command and leaves the bar in use, with the move bar's named
        // buttons on it
        [Fact]
        public void CollectedRoofWhatbarLeavesTheFormsBarInUse()
        {
            MDIParent mdi = Top2D.Open();
            mdi.menuItemRoofMain.PerformClick();
            mdi.menuItemMove.PerformClick();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(mdi.whatToolbar.IsDisposed);
            Assert.True(mdi.whatToolbar.Items.Count > 0);
            Assert.All(mdi.whatToolbar.Items.OfType<DevComponents.DotNetBar.ButtonItem>(), b => Assert.NotEqual("", b.Name));
            mdi.Close();
        }
    }
}
