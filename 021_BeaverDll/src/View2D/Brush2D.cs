/*
 * Holds a GDI+ Brush in a settable wrapper and compares two wrappers by brush reference.
 */
using System.Drawing;

namespace BeaverDll.View2D
{
    public class Brush2D
    {
        private Brush mBrush;

        public Brush gdiBrush
        {
            get
            {
                return this.mBrush;
            }
            set
            {
                this.mBrush = value;
            }
        }

        public Brush2D()
        {
        }

        public Brush2D(Brush b)
        {
            this.mBrush = b;
        }

        /// <summary>
        /// Equal only when both hold the same Brush instance or both hold none; two separate
        /// brushes of one colour count as different.
        /// </summary>
        public static bool Compare(Brush2D b1, Brush2D b2)
        {
            if (b1.gdiBrush == null && b2.gdiBrush == null)
                return true;
            if (b1.gdiBrush != b2.gdiBrush)
                return false;
            return true;
        }
    }
}
