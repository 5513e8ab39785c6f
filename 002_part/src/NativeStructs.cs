/*
 * Plain value types with no methods that hold native pointers, sizes, counts, colors, matrices and
 * references for the rendering layer, so any rule about their contents is kept by the code that
 * fills them. Most use the default sequential layout and a few set packing. The explicitly
 * laid-out ones place several views over the same bytes, so writing one variant changes what the
 * others read, and only the variant last written is meaningful.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pairs a pixel size with a native handle, and nothing here checks that Width or Height is
/// positive.
/// </summary>
internal struct ViewportInfo {
    public int Width;
    public int Height;
    public IntPtr Handle;
}

/// <summary>
/// Size, Stride and Offset are plain ints, so a byte count above int.MaxValue cannot be held, and
/// nothing here ties Size to Stride.
/// </summary>
public struct BufferDescriptor {
    public int Size;
    public int Stride;
    public int Offset;
    public int Flags;
    public aev Layout;
    public aox Usage;
    public aio Binding;
    public adt Access;
    public arw State;
}

internal struct RenderTargetBinding {
    public xa Surface;
    public me DepthBuffer;
    public Waveform Sampler;
}

internal struct ResourceSlot {
    public int Index;
    public IntPtr Pointer;
    public IntPtr Data;
    public vk SlotFlags;
}

/// <summary>
/// Pack = 4 matches the natural alignment of four ints, so A through D sit at offsets 0, 4, 8 and
/// 12 for 16 bytes, the same as without the attribute.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
internal struct PackedIndices {
    public int A;
    public int B;
    public int C;
    public int D;
}

internal struct VertexRange {
    public int Start;
    public int Count;
    public abo Info;
    public Waveform Options;
    public abo Extra;
}

internal struct IndexSet5 {
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
    public int Value5;
}

internal struct CoefficientSet {
    public float Coefficient1;
    public float Coefficient2;
    public float Coefficient3;
    public float Coefficient4;
    public float Coefficient5;
}

internal struct Vector2F {
    public float X;
    public float Y;
}

internal struct WeightedBinding {
    public float Weight;
    public tu Target;
}

internal struct IntTriple {
    public int First;
    public int Second;
    public int Third;
}

internal struct ComponentRef {
    public Guid Id;
    public abp Info;
    public Counter Owner;
}

internal struct IntGrid9 {
    public int Cell1;
    public int Cell2;
    public int Cell3;
    public int Cell4;
    public int Cell5;
    public int Cell6;
    public int Cell7;
    public int Cell8;
    public int Cell9;
}

internal struct ShortDescriptor {
    public int Id;
    public Waveform Handle;
    public int Count;
    public short Mode;
    public short Flags;
}

internal struct SceneNodeState {
    public abo Transform;
    public aoi Bounds;
    public uq Material;
    public hy Light;
    public ic Camera;
    public int Version;
    public int Order;
    public int Priority;
}

internal struct Vector4F {
    public float X;
    public float Y;
    public float Z;
    public float W;
}

/// <summary>
/// Copying this struct copies the Resource and Owner pointers, not the objects they point to, so
/// two copies refer to the same native resource.
/// </summary>
internal struct ResourceHandle {
    public ResourceIdentifier Descriptor;
    public IntPtr Resource;
    public IntPtr Owner;
}

/// <summary>
/// Pack = 8 lets the double Precision align to an 8-byte boundary, and how much padding comes
/// before it depends on the size of jn.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 8)]
internal struct Measurement {
    public jn Unit;
    public float Scale;
    public float Offset;
    public double Precision;
    public Waveform Tag;
}

internal struct Triplet {
    public dd Source;
    public mp Target;
    public yb Handler;
}

/// <summary>
/// The IntPtr fields are 4 bytes in a 32-bit process and 8 in a 64-bit one, so the offsets of
/// Stride, Padding and Length shift with the process bitness.
/// </summary>
internal struct BufferLayout {
    public int Count;
    public IntPtr Address;
    public int Stride;
    public IntPtr BaseAddress;
    public int Padding;
    public int Length;
    public IntPtr Cursor;
}

internal struct ShaderBinding {
    public abb Shader;
    public lm Buffer;
    public int Slot;
    public int Count;
    public lm Resource;
    public int Offset;
    public int Size;
    public atz Layout;
}

internal struct ResourceIdentifier {
    public Guid Id;
    public IntPtr Handle;
    public int Flags;
}

/// <summary>
/// Wraps one pointer as a distinct type, and its default value holds IntPtr.Zero.
/// </summary>
internal struct NativeHandle {
    public IntPtr Pointer;
}

/// <summary>
/// A default Counter has Value 0.
/// </summary>
internal struct Counter {
    public int Value;
}

internal struct TextureInfo {
    public int Width;
    public int Height;
    public int Depth;
    public abo Format;
    public int Levels;
}

internal struct TextureSize {
    public dk Source;
    public int Width;
    public int Height;
    public int Depth;
    public int Levels;
}

/// <summary>
/// The channels are unclamped floats, so values outside 0 to 1 are stored unchanged.
/// </summary>
internal struct ColorRgba {
    public float R;
    public float G;
    public float B;
    public float A;
}

internal struct Reference2 {
    public Waveform Target;
}

/// <summary>
/// Header and Info fill the first eight bytes, and every nested variant begins at byte 8, so all
/// six variant fields share the same storage.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct ValueUnion {
    [FieldOffset(0)]
    public aev Header;
    [FieldOffset(4)]
    public agp Info;
    [FieldOffset(8)]
    public ValueUnion.PairWithRef Core;
    [FieldOffset(8)]
    public ValueUnion.OneInt Alternate;
    /// <summary>
    /// Writing Triple.X = 7 makes Alternate.Value, Pair.Value, Core.First, TripleB.X and TripleC.X
    /// all read 7, because each has its first int at offset 8.
    /// </summary>
    [FieldOffset(8)]
    public ValueUnion.VecInt3 Triple;
    /// <summary>
    /// Pair is a SingleInt holding one int, the same four bytes that Alternate.Value reads.
    /// </summary>
    [FieldOffset(8)]
    public ValueUnion.SingleInt Pair;
    [FieldOffset(8)]
    public ValueUnion.TripleC2 TripleC;
    [FieldOffset(8)]
    public ValueUnion.TripleB2 TripleB;

    public struct VecInt3 {
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// Inside ValueUnion, Reference comes after First and Second, starting at outer byte 16.
    /// </summary>
    public struct PairWithRef {
        public int First;
        public int Second;
        public amt Reference;
    }

    public struct SingleInt {
        public int Value;
    }

    public struct OneInt {
        public int Value;
    }

    public struct TripleB2 {
        public int X;
        public int Y;
        public int Z;
    }

    public struct TripleC2 {
        public int X;
        public int Y;
        public int Z;
    }
}

internal struct Record {
    public int Id;
    public abo Handle;
    public int Flags;
}

internal struct Holder {
    public Waveform Target;
}

/// <summary>
/// The slots before byte 28 are fixed: Header at 0, Index at 4, Time at 8, Duration at 16 and Extra
/// at 24. From byte 28 on, Weight, Scale, Value and Reference all overlap.
/// </summary>
[StructLayout(LayoutKind.Explicit, Pack = 8)]
internal struct UnionBlock {
    [FieldOffset(0)]
    public ajf Header;
    [FieldOffset(4)]
    public int Index;
    [FieldOffset(8)]
    public double Time;
    [FieldOffset(16)]
    public double Duration;
    [FieldOffset(24)]
    public aim Extra;
    /// <summary>
    /// Weight and Scale share the same four bytes, so writing Weight = 0.5f makes Scale read 0.5f,
    /// and Value covers those bytes plus the next four.
    /// </summary>
    [FieldOffset(28)]
    public float Weight;
    [FieldOffset(28)]
    public float Scale;
    [FieldOffset(28)]
    public double Value;
    [FieldOffset(28)]
    public Waveform Reference;
}

/// <summary>
/// Pack = 1 removes padding, but every field here is 4 bytes, so Id, Weight, Start and Length sit
/// at offsets 0, 4, 8 and 12 for 16 bytes in total.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedSample {
    public int Id;
    public float Weight;
    public int Start;
    public int Length;
}

public struct RenderContext {
    public xa Surface;
    public uc Device;
    public fn State;
    public int Count;
    public IntPtr Handle;
    public Waveform Reference;
    public aow Options;
    public dx Viewport;
}

internal struct Dimensions4 {
    public int Width;
    public int Height;
    public int Depth;
    public float Scale;
}

/// <summary>
/// The frame edges, Near, Far and Fov are raw floats, and nothing here checks that Near is less
/// than Far or that Right exceeds Left.
/// </summary>
internal struct RenderConfig {
    public bv Settings;
    public ajb OnStart;
    public ajb OnUpdate;
    public ajb OnStop;
    public yx Primary;
    public yx Secondary;
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
    public float Near;
    public float Far;
    public float Fov;
}

internal struct ListEntry {
    public int Id;
    public pf Payload;
    public IntPair Link;
}

internal struct HandlePair {
    public IntPtr Handle;
    public afh Info;
}

internal struct IntQuad {
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
}

internal struct Bounds5 {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
    public ec Extra;
}

internal struct IntPair {
    public int First;
    public int Second;
}

/// <summary>
/// Every IntPtr field defaults to IntPtr.Zero, and copying the struct copies the handles, not the
/// native objects behind them.
/// </summary>
internal struct DeviceState {
    public Waveform Surface;
    public int Width;
    public int Height;
    public int Depth;
    public int MipLevels;
    public IntPtr Handle;
    public IntPtr Resource;
    public IntPtr View;
    public IntPtr Shader;
    public IntPtr Buffer;
    public IntPtr Sampler;
}

internal struct PipelineState {
    public Waveform Surface;
    public int Width;
    public int Height;
    public int Depth;
    public int Levels;
    public int Flags;
    public int Mode;
    public int Slot;
    public int Count;
    public int Offset;
    public int Size;
}

internal struct MaterialState {
    public abo Transform;
    public aoi Bounds;
    public uq Material;
    public hy Light;
    public int Version;
    public amo Layout;
}

internal struct BufferState {
    public IntPtr Address;
    public int Stride;
    public IntPtr Handle;
    public IntPtr Resource;
    public int Count;
    public IntPtr Offset;
}

internal struct KeyedEntry {
    public ec Key;
    public aef Value;
}

internal struct WeightedHandle {
    public float Weight;
    public IntPtr Handle;
}

/// <summary>
/// Info and Alternate both start at byte 4 and share storage, and Alternate, an IntTripleB, spans
/// bytes 4 to 15.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct UnionSlot {
    [FieldOffset(0)]
    public acy Header;
    [FieldOffset(4)]
    public gn Info;
    [FieldOffset(4)]
    public IntTripleB Alternate;
}

internal struct ResourceBinding {
    public aev Id;
    public akp Options;
}

internal struct ValueCount {
    public vj Source;
    public int Count;
}

internal struct HandleBinding {
    public aev Id;
    public atj Info;
}

/// <summary>
/// Nothing here checks that Right is at least Left or that Bottom is at least Top.
/// </summary>
internal struct Rect4F {
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
}

internal struct IntPairB {
    public int First;
    public int Second;
}

/// <summary>
/// Flags is a byte, so it holds only 0 to 255.
/// </summary>
public struct SizedValue {
    public tl Info;
    public int Count;
    public byte Flags;
}

internal struct IntHolder {
    public int Value;
}

internal struct LongPair {
    public long First;
    public long Second;
}

internal struct Reference {
    public Waveform Target;
}

internal struct RenderState {
    public alg Material;
    public float Left;
    public float Right;
    public so Ambient;
    public so Diffuse;
    public so Specular;
    public so Emissive;
    public oq Light1;
    public oq Light2;
    public oq Light3;
}

/// <summary>
/// ColorRgba and Vector4F are both four floats at offset 0, so R, G, B and A alias X, Y, Z and W;
/// writing Vector.G = 0.25f makes Tuple.Y read 0.25f.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct FloatUnion {
    [FieldOffset(0)]
    public ColorRgba Vector;
    [FieldOffset(0)]
    public Vector4F Tuple;
}

/// <summary>
/// Sixteen floats make 64 bytes with no padding under Pack = 4, and they are declared row by row,
/// so M11 to M14 fill bytes 0 to 15 and M44 ends at byte 63.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
internal struct Matrix4x4 {
    public float M11;
    public float M12;
    public float M13;
    public float M14;
    public float M21;
    public float M22;
    public float M23;
    public float M24;
    public float M31;
    public float M32;
    public float M33;
    public float M34;
    public float M41;
    public float M42;
    public float M43;
    public float M44;
}

internal struct IntSeven {
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
    public int Value5;
    public int Value6;
    public int Value7;
}

internal struct LinkedItem {
    public lm Owner;
    public int Index;
    public Waveform Reference;
    public int Count;
}

internal struct SizedRecord {
    public int Id;
    public int Width;
    public int Height;
    public long Timestamp;
}

internal struct ReferencePair {
    public Waveform First;
    public Waveform Second;
}

/// <summary>
/// Transform and Index both start at offset 0, so writing Index overwrites the first four bytes of
/// Transform, and writing Transform changes Index.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct TrUnion {
    [FieldOffset(0)]
    public tr Transform;
    [FieldOffset(0)]
    public int Index;
}

internal struct ObjectInfo {
    public Guid Id;
    public int Version;
    public int Flags;
    public aev Handle;
}

public struct ColorTransform {
    public sv Red;
    public sv Green;
    public sv Blue;
    public jm Alpha;
}

internal struct FloatFive {
    public float Value1;
    public float Value2;
    public float Value3;
    public float Value4;
    public float Value5;
}

internal struct RenderItem {
    public lm Owner;
    public mn Material;
    public rk Mesh;
    public Waveform Reference;
}

internal struct IndexedHandle {
    public int Index;
    public aei Kind;
    public IntPtr Handle;
    public int Flags;
}

internal struct IntFive {
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
    public int Value5;
}

/// <summary>
/// The two shorts share one 4-byte slot between Id and Count, so Id, Mode, Flags and Count sit at
/// offsets 0, 4, 6 and 8 for 12 bytes.
/// </summary>
internal struct ShortPair {
    public int Id;
    public short Mode;
    public short Flags;
    public int Count;
}

/// <summary>
/// Format and Flags fill the first eight bytes, and all eight nested variants begin at byte 8, so
/// they share the same storage.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct ViewDescriptor {
    [FieldOffset(0)]
    public aev Format;
    [FieldOffset(4)]
    public aao Flags;
    [FieldOffset(8)]
    public ViewDescriptor.IntPairUnion Block;
    [FieldOffset(8)]
    public ViewDescriptor.IntValueC Single;
    /// <summary>
    /// Pair is a three-int IntTripleC and Triple is a single-int IntValue, so the field names do
    /// not match the shapes, and both begin at byte 8.
    /// </summary>
    [FieldOffset(8)]
    public ViewDescriptor.IntTripleC Pair;
    [FieldOffset(8)]
    public ViewDescriptor.IntValue Triple;
    [FieldOffset(8)]
    public ViewDescriptor.IntTripleE Quad;
    [FieldOffset(8)]
    public ViewDescriptor.IntValueB Alt;
    [FieldOffset(8)]
    public ViewDescriptor.IntPairC Ext;
    [FieldOffset(8)]
    public ViewDescriptor.IntTripleD Tail;

    public struct IntTripleC {
        public int X;
        public int Y;
        public int Z;
    }

    /// <summary>
    /// First and Second share offset 0 and Third and Fourth share offset 4, so the struct is 8
    /// bytes; writing First = 5 makes Second read 5 while Third and Fourth stay as they were.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct IntPairUnion {
        [FieldOffset(0)]
        public int First;
        [FieldOffset(0)]
        public int Second;
        [FieldOffset(4)]
        public int Third;
        [FieldOffset(4)]
        public int Fourth;
    }

    public struct IntValue {
        public int Value;
    }

    public struct IntValueB {
        public int Value;
    }

    public struct IntValueC {
        public int Value;
    }

    public struct IntTripleD {
        public int X;
        public int Y;
        public int Z;
    }

    public struct IntPairC {
        public int First;
        public int Second;
    }

    public struct IntTripleE {
        public int X;
        public int Y;
        public int Z;
    }
}

/// <summary>
/// UnionSlot.Alternate uses this shape and overlays it on Info starting at byte 4.
/// </summary>
internal struct IntTripleB {
    public int X;
    public int Y;
    public int Z;
}

internal struct IntQuadB {
    public int Value1;
    public int Value2;
    public int Value3;
    public int Value4;
}
