// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. Text is measured nowhere and drawn nowhere.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class Font : Resource
    {
        public Font(Device device, int height, int width, FontWeight weight, int mipLevels, bool isItalic, FontCharacterSet characterSet, FontPrecision precision, FontQuality quality, FontPitchAndFamily pitchAndFamily, string faceName) : base(device)
        {
            Height = height;
            FaceName = faceName;
        }

        public int Height { get; private set; }
        public string FaceName { get; private set; }

        public void PreloadText(string text) { }

        public int DrawText(Sprite sprite, string text, RawRectangle rect, FontDrawFlags drawFlags, RawColorBGRA color)
        {
            return 0;
        }

        public int DrawText(Sprite sprite, string text, int x, int y, RawColorBGRA color)
        {
            return 0;
        }
    }
}
