/*
 * Four colours for the roof grid and the eaves point line, all starting black.
 */
using System.Drawing;

namespace Beaver.Forms.Defaults
{
    public  class RoofProperties
    {
        public Color mBattenGridColor = Color.Black;
        public Color mTileGridColor = Color.Black;
        public Color mHalfTileGridColor = Color.Black;
        public Color mLineEavesPointColor = Color.Black;
    }
}
