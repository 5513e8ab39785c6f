/*
 * Checks that printing a 2D view draws a new rectangle at its true size. Print raises the view's
 * own print events onto a white bitmap, once before and once after a rectangle is drawn through
 * TypedSizeTests. The two pages are compared pixel by pixel, and the box around the changed pixels
 * is measured against the rectangle's size converted from meters to pixels.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using BeaverDll.View2D;
using Xunit;

namespace Beaver.Tests
{
    public class PrintTests
    {
        // The view's print document prints one page onto a bitmap (no printer here).
        static Bitmap Print(ChildViewBase2D view)
        {
            // The document sits in the private field "prndoc"; if that field is renamed, GetField
            // returns null and the call throws.
            PrintDocument doc = (PrintDocument)typeof(ChildViewBase2D).GetField("prndoc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            Bitmap page = new Bitmap(850, 1200);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                Rectangle a4 = new Rectangle(0, 0, 827, 1169);
                PrintPageEventArgs e = new PrintPageEventArgs(g, a4, a4, new PageSettings());
                // OnBeginPrint runs before OnPrintPage, as a print controller would order them, so
                // the view can prepare before the PrintPage handler draws.
                typeof(PrintDocument).GetMethod("OnBeginPrint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(doc, new object[] { new PrintEventArgs() });
                typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(doc, new object[] { e });
                // The view must fit on one page; HasMorePages set to true would mean it asked for
                // another.
                Assert.False(e.HasMorePages);
            }
            return page;
        }

        [Fact]
        public void PrintedPageHoldsTheViewsRectangle()
        {
            MDIParent mdi = Top2D.Open();
            ChildViewBase2D view = (ChildViewBase2D)mdi.ActiveChild;
            Bitmap before = Print(view);
            TypedSizeTests.Type("50", "20");
            new TypedSizeTests.Rect(mdi).Click(0.1, 0.05, 0.11, 0.06);
            Rect2D rect = (Rect2D)view.graphics2D.theExtObjs.Cast<object>().Single();
            Bitmap after = Print(view);
            // The pixels the rectangle added span its size, 1:1 at the bitmap's resolution.
            int x0 = int.MaxValue, x1 = -1, y0 = int.MaxValue, y1 = -1;
            // If no pixel changed, x1 stays -1 and x0 stays int.MaxValue, so the range checks
            // below fail.
            for (int y = 0; y < after.Height; y++)
                for (int x = 0; x < after.Width; x++)
                    if (after.GetPixel(x, y) != before.GetPixel(x, y))
                    {
                        x0 = System.Math.Min(x0, x); x1 = System.Math.Max(x1, x);
                        y0 = System.Math.Min(y0, y); y1 = System.Math.Max(y1, y);
                    }
            // Dots per inch over 0.0254 gives pixels per meter; at 96 dpi that is about 3779.5, so
            // 0.1 m is about 378 px.
            double pxPerMeter = Graphics.FromImage(after).DpiX / 0.0254;
            // The two-pixel slack absorbs line width and rounding at the edges.
            Assert.InRange(x1 - x0, rect.mWidth * pxPerMeter - 2, rect.mWidth * pxPerMeter + 2);
            Assert.InRange(y1 - y0, rect.mHeight * pxPerMeter - 2, rect.mHeight * pxPerMeter + 2);
            // Its lower left corner lies where the page's origin puts it.
            Assert.InRange(x0, 0.1 * pxPerMeter - 2, 0.1 * pxPerMeter + 2);
            mdi.Close();
        }
    }
}
