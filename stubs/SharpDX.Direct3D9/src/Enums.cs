// Stand-in for SharpDX.Direct3D9 (Direct3D 9 is a device): a plain stand-in that lets the 3D code
// run without drawing. These are the enumerations the callers name.
using System;

namespace SharpDX.Direct3D9
{
    public enum DeviceType { Hardware = 1, Reference = 2, Software = 3, NullReference = 4 }

    [Flags]
    public enum CreateFlags
    {
        None = 0, FpuPreserve = 0x2, Multithreaded = 0x4, PureDevice = 0x10,
        SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40, MixedVertexProcessing = 0x80
    }

    [Flags]
    public enum DeviceCaps { None = 0, HWTransformAndLight = 0x10000, PureDevice = 0x100000 }

    [Flags]
    public enum LineCaps { None = 0, Texture = 0x1, DepthTest = 0x2, Blend = 0x4, AlphaCompare = 0x8, Fog = 0x10, Antialias = 0x20 }

    public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }

    public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22, D32 = 71, D24S8 = 75, D24X8 = 77, D16 = 80 }

    [Flags]
    public enum Usage { None = 0, RenderTarget = 0x1, DepthStencil = 0x2, WriteOnly = 0x8, Dynamic = 0x200 }

    public enum Pool { Default = 0, Managed = 1, SystemMemory = 2, Scratch = 3 }

    [Flags]
    public enum Filter { Default = -1, None = 1, Point = 2, Linear = 3, Triangle = 4, Box = 5 }

    [Flags]
    public enum LockFlags { None = 0, ReadOnly = 0x10, Discard = 0x2000, NoOverwrite = 0x1000 }

    [Flags]
    public enum VertexFormat
    {
        None = 0, Position = 0x2, Normal = 0x10, PointSize = 0x20, Diffuse = 0x40, Specular = 0x80,
        Texture0 = 0x0, Texture1 = 0x100, Texture2 = 0x200
    }

    public enum PrimitiveType { PointList = 1, LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5, TriangleFan = 6 }

    /// <summary>
    /// Like the other enumerations here, RenderState carries only a few of the members
    /// SharpDX.Direct3D9 defines, though the listed numbers match the Direct3D 9 values. Any other
    /// state a caller needs must be written as a cast integer, such as (RenderState)137 for
    /// Lighting, until a named member is added.
    /// </summary>
    public enum RenderState
    {
        ZEnable = 7, FillMode = 8, ShadeMode = 9, ZWriteEnable = 14, AlphaTestEnable = 15, SourceBlend = 19,
        DestinationBlend = 20, CullMode = 22, ZFunc = 23, AlphaBlendEnable = 27, Lighting = 137, Ambient = 139,
        AntialiasedLineEnable = 176, SlopeScaleDepthBias = 175, BlendFactor = 193, DepthBias = 195
    }

    public enum Blend
    {
        Zero = 1, One = 2, SourceColor = 3, InverseSourceColor = 4, SourceAlpha = 5, InverseSourceAlpha = 6,
        DestinationAlpha = 7, InverseDestinationAlpha = 8, DestinationColor = 9, InverseDestinationColor = 10,
        BlendFactor = 14, InverseBlendFactor = 15
    }

    public enum Cull { None = 1, Clockwise = 2, Counterclockwise = 3 }

    public enum SamplerState { AddressU = 1, AddressV = 2, MagFilter = 5, MinFilter = 6, MipFilter = 7, MaxAnisotropy = 10, SrgbTexture = 11 }

    public enum TextureFilter { None = 0, Point = 1, Linear = 2, Anisotropic = 3 }

    public enum TransformState { View = 2, Projection = 3, World = 256 }

    [Flags]
    public enum ClearFlags { None = 0, Target = 1, ZBuffer = 2, Stencil = 4 }

    public enum LightType { Point = 1, Spot = 2, Directional = 3 }

    public enum ImageFileFormat { Bmp = 0, Jpg = 1, Tga = 2, Png = 3, Dds = 4 }

    public enum FontWeight { DoNotCare = 0, Thin = 100, Light = 300, Normal = 400, Bold = 700, Heavy = 900 }

    public enum FontCharacterSet { Ansi = 0, Default = 1, Symbol = 2 }

    public enum FontPrecision { Default = 0, String = 1, Character = 2, Stroke = 3, TrueType = 4 }

    public enum FontQuality { Default = 0, Draft = 1, Proof = 2, NonAntialiased = 3, Antialiased = 4, ClearType = 5 }

    [Flags]
    public enum FontPitchAndFamily { Default = 0, Fixed = 1, Variable = 2, DontCare = 0, Roman = 16, Swiss = 32, Modern = 48 }

    [Flags]
    public enum FontDrawFlags { Top = 0, Left = 0, Center = 0x1, Right = 0x2, VerticalCenter = 0x4, Bottom = 0x8, WordBreak = 0x10, SingleLine = 0x20, NoClip = 0x100 }

    [Flags]
    public enum SpriteFlags { None = 0, AlphaBlend = 0x10 }
}
