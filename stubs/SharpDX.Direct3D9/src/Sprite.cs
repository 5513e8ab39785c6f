// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. Sprites are drawn nowhere.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    public class Sprite : Resource
    {
        public Sprite(Device device) : base(device)
        {
            Transform = new RawMatrix { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f };
        }

        public RawMatrix Transform { get; set; }

        public void Begin(SpriteFlags flags) { }
        public void End() { }
        public void Draw(Texture texture, RawColorBGRA color, RawRectangle? sourceRect = null, RawVector3? center = null, RawVector3? position = null) { }
    }
}
