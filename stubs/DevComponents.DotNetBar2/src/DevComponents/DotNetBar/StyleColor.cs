// Stand-in for the colour entries of a DevComponents DotNetBar panel style (BackColor1,
// BorderColor ...): a colour, or the colour scheme part it is taken from.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class StyleColor
    {
        private Color mColor = Color.Empty;
        private eColorSchemePart mColorSchemePart;
        private readonly Action mChanged;

        internal StyleColor(Action changed)
        {
            mChanged = changed;
        }

        public Color Color
        {
            get { return mColor; }
            set { mColor = value; mChanged(); }
        }

        public eColorSchemePart ColorSchemePart
        {
            get { return mColorSchemePart; }
            set { mColorSchemePart = value; mChanged(); }
        }
    }
}
