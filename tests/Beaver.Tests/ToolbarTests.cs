using System.Windows.Forms;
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
    }
}
