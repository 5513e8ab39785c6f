/*
 * Holds a GDI+ Pen and builds copies of it in a given colour whose custom dash pattern is scaled
 * by a factor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BeaverDll.View2D
{
    public class Pen2D
    {
        private Pen mPen;
        private float mWidth = 1f;

        public Pen gdiPen
        {
            get
            {
                return this.mPen;
            }
            set
            {
                this.mPen = value;
            }
        }

        public Pen2D()
        {
        }

        /// <summary>
        /// Stores a clone, so later changes to the caller's pen do not reach this wrapper.
        /// </summary>
        public Pen2D(Pen p)
        {
            this.mPen = (Pen)p.Clone();
        }

        /// <summary>
        /// A null or empty pattern leaves the pen solid; otherwise the pattern is copied into a new
        /// array before it is assigned.
        /// </summary>
        public Pen2D(Color c, float w, float[] pattern)
        {
            this.mWidth = w;
            this.mPen = new Pen(c, w);
            if (pattern == null)
                return;
            int length = pattern.Length;
            if (length <= 0)
                return;
            float[] numArray = new float[length];
            for (int index = 0; index < length; ++index)
                numArray[index] = pattern[index];
            this.mPen.DashPattern = numArray;
        }

        /// <summary>
        /// Keeps the stored pen's width and multiplies each custom dash entry by factor, e.g.
        /// pattern {4,2} with factor 3 gives {12,6}. Any exception yields a plain black pen.
        /// </summary>
        public Pen GetGdiPen(Color c, float factor)
        {
            try
            {
                Pen o = new Pen(c, this.mPen.Width);
                if (this.mPen.DashStyle == DashStyle.Custom && this.mPen.DashPattern.Length > 1)
                {
                    float[] dashPattern = this.mPen.DashPattern;
                    int length = dashPattern.Length;
                    float[] numArray = new float[length];
                    for (int index = 0; index < length; ++index)
                        numArray[index] = factor * dashPattern[index];
                    o.DashPattern = numArray;
                }
                return o;
            }
            catch
            {
                return new Pen(Color.Black);
            }
        }

        /// <summary>
        /// Compares only the colours.
        /// </summary>
        public static bool Compare(Pen2D pen1, Pen2D pen2)
        {
            if (pen1.mPen.Color != pen2.mPen.Color)
                return false;
            return true;
        }
    }
}
