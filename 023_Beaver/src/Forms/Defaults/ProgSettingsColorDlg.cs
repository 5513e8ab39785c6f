using System.Xml.Serialization;
using BeaverDll.Common;
using System.Drawing;

namespace Beaver.Forms.Defaults
{
    /// <summary>
    /// Display settings: a 3D colour, a second colour left as Color.Empty, a relative texture path,
    /// a background image path that starts null, transparency 100 and two drawing flags.
    /// </summary>
    public class ProgSettingsColorDlg
    {
        public Color mColor_3D = Color.White;         // 3DDoc Color 
        public Color mColor_SolidEdge = Color.Empty;
        public string mTexturePath = "Farben\\stirn.jpg";
        public string mBackgroundImage = null;
        public short mTransparencyValue = 100;
        public bool mSmoothLines = false;            // Farben drawming area Smooth Lines
        public bool mIncreaseVisualDetermination = false;
    }
}
