/*
 * Drives the 3D view's two-point measuring command without a device. ClickedView raises mouse
 * down, click and up itself. HoveredInfoTwoPoints sets the tree id and model point that a hover
 * pick would otherwise supply. Measure installs the command as view.command, hovers and
 * left-clicks twice, and then looks for the InfoTwoPoints dialog among the open forms. The
 * dialog's text boxes are read by name, and lengths show as 100 times the model distance.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.Forms;
using BeaverView3DCrtl;
using BeaverView3DCrtl.Commands;
using Xunit;

namespace BeaverView3DCrtl.Tests
{
    /// <summary>
    /// The view with the mouse of a user: a button goes down, clicks and goes up, in the order the
    /// window raises them.
    /// </summary>
    class ClickedView : BeaverView3DControl
    {
        public void ClickWith(MouseButtons button)
        {
            // Builds one press of the given button, with click count 1 at client point (10,10).
            MouseEventArgs e = new MouseEventArgs(button, 1, 10, 10, 0);
            OnMouseDown(e);
            OnClick(e);
            OnMouseUp(e);
        }
    }

    /// <summary>
    /// The measuring command with the result of a hover pick; the pick itself needs the device.
    /// </summary>
    class HoveredInfoTwoPoints : CmdInfoTwoPoints
    {
        public HoveredInfoTwoPoints(BeaverView3DControl parent) : base(parent) { }

        public void HoverOver(VecXYZ modelPoint)
        {
            // A tree id is set along with the point, as a pick would set both.
            mCurrentTreeID = 1;
            mCurrentModelPoint = modelPoint;
        }
    }

    public class CmdInfoTwoPointsTests
    {
        static InfoTwoPoints OpenDialog()
        {
            // LastOrDefault takes the most recently opened dialog, or null when none is open.
            return Application.OpenForms.OfType<InfoTwoPoints>().LastOrDefault();
        }

        static string Shown(InfoTwoPoints dlg, string box)
        {
            // Controls[box] searches only the dialog's direct children by name.
            return dlg.Controls[box].Text;
        }

        static InfoTwoPoints Measure(ClickedView view, VecXYZ p1, VecXYZ p2)
        {
            // The order matters: each hover comes before its click, so the click takes the point
            // set just before it.
            HoveredInfoTwoPoints cmd = new HoveredInfoTwoPoints(view);
            view.command = cmd;
            cmd.HoverOver(p1);
            view.ClickWith(MouseButtons.Left);
            cmd.HoverOver(p2);
            view.ClickWith(MouseButtons.Left);
            return OpenDialog();
        }

        [Fact]
        public void TwoClickedPointsShowTheirDistanceHeadingAndPitchInCentimetres()
        {
            using (ClickedView view = new ClickedView())
            {
                InfoTwoPoints dlg = Measure(view, new VecXYZ(1, 1, 0), new VecXYZ(4, 5, 0));
                try
                {
                    Assert.NotNull(dlg);
                    // From (1,1,0) to (4,5,0), dx = 3, dy = 4 and the length is 5. Shown ×100,
                    // these are 300, 400 and 500.
                    Assert.Equal("300", Shown(dlg, "dx"));
                    Assert.Equal("400", Shown(dlg, "dy"));
                    Assert.Equal("500", Shown(dlg, "len"));
                    // The heading is atan2(4,3) ≈ 53.13 degrees, rounded to three decimals and
                    // formatted in the current culture.
                    Assert.Equal(Math.Round(Math.Atan2(4, 3) * 180.0 / Math.PI, 3).ToString(), Shown(dlg, "gn"));
                    Assert.Equal("0", Shown(dlg, "pitch"));
                    // Both picked points stay marked.
                    Assert.Equal(2, view.D3DModelCache.runningCollection.Count);
                }
                finally
                {
                    dlg?.Close();
                }
            }
        }

        [Fact]
        public void AVerticalSegmentHasPitchNinetyAndNoHeading()
        {
            using (ClickedView view = new ClickedView())
            {
                // The second point lies 1 below the first: the length shows as 100 and the pitch
                // as -90. With dx = dy = 0 the heading is shown as 0.
                InfoTwoPoints dlg = Measure(view, new VecXYZ(2, 3, 1), new VecXYZ(2, 3, 0));
                try
                {
                    Assert.Equal("100", Shown(dlg, "len"));
                    Assert.Equal("0", Shown(dlg, "gn"));
                    Assert.Equal("-90", Shown(dlg, "pitch"));
                }
                finally
                {
                    dlg?.Close();
                }
            }
        }

        [Fact]
        public void ARightClickClosesTheDialogAndEndsTheMeasuring()
        {
            using (ClickedView view = new ClickedView())
            {
                InfoTwoPoints dlg = Measure(view, new VecXYZ(0, 0, 0), new VecXYZ(1, 0, 0));
                Assert.NotNull(dlg);
                // A right click after the measurement closes the dialog, clears the command and
                // removes the point marks.
                view.ClickWith(MouseButtons.Right);
                Assert.True(dlg.IsDisposed || !dlg.Visible);
                Assert.Null(view.command);
                Assert.Empty(view.D3DModelCache.runningCollection);
            }
        }
    }
}
