// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. These are the value types the callers fill and read back.
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    /// <summary>
    /// Plain data carriers; Capabilities holds only three fields, so a check of any hardware
    /// capability sees zero and the anisotropy stays at 1.
    /// </summary>
    public struct Material
    {
        public RawColor4 Diffuse;
        public RawColor4 Ambient;
        public RawColor4 Specular;
        public RawColor4 Emissive;
        public float Power;
    }

    public struct Light
    {
        public LightType Type;
        public RawColor4 Diffuse;
        public RawColor4 Specular;
        public RawColor4 Ambient;
        public RawVector3 Position;
        public RawVector3 Direction;
        public float Range;
    }

    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinDepth;
        public float MaxDepth;
    }

    public class PresentParameters
    {
        public int BackBufferWidth;
        public int BackBufferHeight;
        public Format BackBufferFormat;
        public int BackBufferCount;
        public SwapEffect SwapEffect;
        public System.IntPtr DeviceWindowHandle;
        public bool Windowed;
        public bool EnableAutoDepthStencil;
        public Format AutoDepthStencilFormat;
    }

    public class Capabilities
    {
        public DeviceCaps DeviceCaps;
        public LineCaps LineCaps;
        public int MaxAnisotropy = 1;
    }

    public struct DisplayMode
    {
        public int Width;
        public int Height;
        public int RefreshRate;
        public Format Format;
    }

    public class AdapterInformation
    {
        public int Adapter;
        public DisplayMode CurrentDisplayMode;
    }

    public struct SurfaceDescription
    {
        public Format Format;
        public int Width;
        public int Height;
    }
}
