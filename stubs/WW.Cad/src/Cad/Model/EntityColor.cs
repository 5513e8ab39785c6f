// Stand-in for WW.Cad's EntityColor: an entity's colour, either taken from its layer (the default)
// or a colour of its own.
namespace WW.Cad.Model
{
    public struct EntityColor
    {
        private bool mHasOwnColor;
        private Color mColor;

        public static readonly EntityColor ByLayer = new EntityColor();

        public static EntityColor CreateFrom(Color color)
        {
            return new EntityColor { mHasOwnColor = true, mColor = color };
        }

        public bool IsByLayer { get { return !mHasOwnColor; } }

        public Color Color { get { return mColor; } }

        /// <summary>
        /// A colour taken from the layer has no value of its own and gives white here; the reader
        /// resolves such colours to their layer's colour.
        /// </summary>
        public int ToArgb()
        {
            if (!mHasOwnColor)
                return System.Drawing.Color.White.ToArgb();
            return mColor.ToArgb();
        }
    }
}
