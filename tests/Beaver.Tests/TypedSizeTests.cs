using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Beaver.Commands.Auxiliary;
using BeaverDll.Common;
using BeaverDll.View2D;
using MCppLink;
using Xunit;

namespace Beaver.Tests
{
    public class TypedSizeTests
    {
        internal class Rect : Beaver.Commands.CmdCreateRectangle2D
        {
            public Rect(MDIParent m) : base(m) { }
            public double Masure { get { return mGraphic.mMasure; } }
            // Both corners picked, the preview drawn as the mouse leaves it, then the click that
            // asks for the sizes.
            public void Click(double x1, double y1, double x2, double y2)
            {
                mbShowDlg = true;
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                mP1 = new VecXY(x1, y1);
                mP2 = new VecXY(x2, y2);
                mChildView.graphics2D.theRunningObjs.Add(new Rect2D(null, mChildView.graphics2D.mDrawFormats.mList[1], mP1, mP2));
                mStep = 2;
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        internal class Line : CmdCreate2PointLine
        {
            public Line(MDIParent m) : base(m, false, true) { }
            public double Masure { get { return mGraphic.mMasure; } }
            // Both points picked, the line drawn as the mouse leaves it, then the click that asks
            // for its length and angle.
            public void Click(double x1, double y1, double x2, double y2)
            {
                mbShowDlg = true;
                mGraphic = mChildView.graphics2D[mChildView.PartialItem];
                mP1 = new VecXY(x1, y1);
                mP2 = new VecXY(x2, y2);
                mChildView.graphics2D.theRunningObjs.Add(new Line2D(null, mChildView.graphics2D.mDrawFormats.mList[0], mP1, mP2));
                mStep = 2;
                OnContainerClick(mChildView, EventArgs.Empty);
            }
        }

        // The size dialog gets width and height typed.
        internal static void Type(string width, string height)
        {
            Top2D.Answer = f =>
            {
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = width;
                boxes[1].Text = height;
                Top2D.Ok(f);
            };
        }

        [Fact]
        public void RectangleTakesTheTypedWidthAndHeight()
        {
            MDIParent mdi = Top2D.Open();
            Type("300", "100");
            Rect cmd = new Rect(mdi);
            // Dragged down and to the left: the typed sizes grow from the first corner that way.
            cmd.Click(0, 0, -0.01, -0.01);
            Rect2D rect = Assert.IsType<Rect2D>(((ChildViewBase)mdi.ActiveChild).graphics2D.theExtObjs.Cast<object>().Single());
            Assert.Equal(3 / cmd.Masure, rect.mWidth, 9);
            Assert.Equal(1 / cmd.Masure, rect.mHeight, 9);
            Assert.Equal(-1.5 / cmd.Masure, rect.mCenter.X, 9);
            Assert.Equal(-0.5 / cmd.Masure, rect.mCenter.Y, 9);
            mdi.Close();
        }

        // The 2D line's dialog: 275 cm and 30 degrees typed make the line 2.75 m long at 30 degrees.
        [Fact]
        public void TwoPointLineTakesTheTypedLengthAndAngleInDegrees()
        {
            MDIParent mdi = Top2D.Open();
            Type("275", "30");
            Line cmd = new Line(mdi);
            cmd.Click(0, 0, 0.01, 0.01);
            Line2D line = Assert.IsType<Line2D>(((ChildViewBase)mdi.ActiveChild).graphics2D.theExtObjs.Cast<object>().Single());
            VecXY dir = line.mP2 - line.mP1;
            Assert.Equal(30, Math.Atan2(dir.Y, dir.X) * 180 / Math.PI, 6);
            Assert.Equal(2.75 / cmd.Masure, dir.Length(), 6);
            mdi.Close();
        }

        // The angle aux line in the top view: the plane of the storey, a reference line to the
        // right, the mouse at 45 degrees above it; 30 typed in the angle dialog places the line at
        // 30 degrees.
        [Fact]
        public void AngleAuxLineTakesTheTypedAngle()
        {
            MDIParent mdi = Top2D.Open();
            Top2D.Answer = f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "30";
                Top2D.Ok(f);
            };
            ChildViewBase view = (ChildViewBase)mdi.ActiveChild;
            CmdHowAuxLineAngle cmd = new CmdHowAuxLineAngle(new CmdAuxLine(mdi, eAuxLineTypes.StraightLine), eAuxLineTypes.StraightLine);
            cmd.OnSendReferencePlane(new EqPlane(0, 0, 0, 0, 0, 1));
            // the mouse at a pixel of the view (where the view's mouse move puts it), then a click:
            // first point, pivot, the angle's point
            foreach (Point p in new[] { new Point(100, 200), new Point(200, 200), new Point(200, 100) })
            {
                typeof(ChildViewBase2D).GetField("mMousePoint", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, p);
                cmd.OnContainerMouseMove(view, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
                cmd.OnContainerClick(view, EventArgs.Empty);
            }
            NCTreeStructW tree = mdi.NcTree;
            int id = Enumerable.Range(0, tree.GetLastID() + 1).Single(i => tree.NODE_SetAsCurrent(i) && tree.NODE_GetName() == "HILFSLIN-Captl");
            Matrix43W m = tree.NODE_GetMatrix(id);
            Assert.Equal(30, Math.Atan2(m.Get12(), m.Get11()) * 180 / Math.PI, 6);
            mdi.Close();
        }
    }
}
