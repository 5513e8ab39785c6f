using System;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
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
    }
}
