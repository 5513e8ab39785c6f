using System;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using DevComponents.DotNetBar;
using Xunit;

namespace Beaver.Tests
{
    public class ToolbarTests
    {
        [Fact]
        public void ToolbarsFitTheirButtonsAndTheHelpMenuHasItsCaption()
        {
            MDIParent mdi = Top2D.Open();
            Bar menuBar = (Bar)mdi.Controls.Find("menuBar", true)[0];
            Assert.NotEqual("", menuBar.Items["L"].Text);
            // The general bar, docked left, shows its buttons top to bottom; the file bar, docked
            // on top, one after the other: each bar holds its shown buttons within its bounds.
            foreach (Bar bar in new[] { mdi.genToolbar, (Bar)mdi.Controls.Find("toolBarFile", true)[0] })
            {
                int shown = 0;
                foreach (BaseItem item in bar.Items)
                    if (item.Visible && item.Text != "")
                    {
                        Assert.True(bar.ClientRectangle.Contains(item.DisplayRectangle), bar.Name + ": " + item.Name + " " + item.DisplayRectangle + " outside " + bar.Size);
                        Assert.True(item.DisplayRectangle.Width > 20 && item.DisplayRectangle.Height > 10);
                        shown++;
                    }
                Assert.True(shown > 1);
            }
            mdi.Close();
        }

        // job: a command's how-bar blinks; its blink thread changes the bar's colours through the
        // bar's own thread only (from any other thread they raced the window's painting over
        // its GDI+ objects and corrupted the native heap)
        [Fact]
        public void HowBarBlinksThroughTheBarsThread()
        {
            MDIParent mdi = Top2D.Open();
            int errors = Globals.mErrorList.Count;
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                mdi.menuItemCreatePeg_Click(mdi.menuItemCreatePeg, EventArgs.Empty);
                for (DateTime end = DateTime.Now.AddSeconds(1.5); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                mdi.Close();
            }
            Assert.DoesNotContain(Globals.mErrorList.Cast<string>().Skip(errors), e => e.Contains("Cross-thread"));
        }
    }
}
